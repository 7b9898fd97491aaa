/*
 * Keeps this object at the screen point one world unit beside the car, right by default or left
 * when leftSide is set.
 */
using UnityEngine;

public class HR_Viewport : MonoBehaviour {

	private Transform target;
	internal bool leftSide = false;

    private void LateUpdate()
    {
        if (!target)
        {
            // Searches again each frame until a car exists.
            target = FindObjectOfType<RCC_CarControllerV3>()?.transform;
            return;
        }

        transform.position = !leftSide ? Camera.main.WorldToScreenPoint(new Vector3(target.position.x + 1f, target.position.y, target.position.z)) : Camera.main.WorldToScreenPoint(new Vector3(target.position.x - 1f, target.position.y, target.position.z));
    }
}
