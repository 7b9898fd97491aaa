// Stands for the car controller that the game's cars carry: HR_Viewport looks a car up by it.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
}
