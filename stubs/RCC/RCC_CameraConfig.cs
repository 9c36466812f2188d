// Stand-in for Realistic Car Controller's RCC_CameraConfig: a car's own distance and height for
// the chase camera, which RCC_Camera.SetPlayerCar takes over.
using UnityEngine;

public class RCC_CameraConfig : MonoBehaviour
{
	public float distance = 10f;
	public float height = 5f;
}
