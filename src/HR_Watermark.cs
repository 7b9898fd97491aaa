/*
 * Keeps one copy alive across scene loads, and any later copy destroys itself in Start.
 */
using UnityEngine;

public class HR_Watermark : MonoBehaviour
{

	static HR_Watermark instance;

    void Start()
    {  
        if(instance)
            Destroy(gameObject);
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

}
