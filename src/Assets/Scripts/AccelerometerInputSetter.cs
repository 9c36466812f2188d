using UnityEngine;

public class AccelerometerInputSetter : MonoBehaviour {

	public static float sensitivity;

	void Update()
	{
		TheManager.rcc_controller.steerInput = Mathf.Clamp(Input.acceleration.x * sensitivity, -1f, 1f);
	}
}
