using UnityEngine;

public class SteeringWheel : MonoBehaviour {

	public float maxAngle = 300f;
	float returnSpeed = 600f;

	float angle;
	bool pressing;

	void OnPress(bool isPressed)
	{
		pressing = isPressed;
	}

	void OnDrag(Vector2 delta)
	{
		angle = Mathf.Clamp(angle + delta.x, -maxAngle, maxAngle);
	}

	void Update()
	{
		if (!pressing)
		{
			if (angle > 0f)
				angle = Mathf.Max(0f, angle - returnSpeed * Time.deltaTime);
			else
				angle = Mathf.Min(0f, angle + returnSpeed * Time.deltaTime);
		}

		angle = Mathf.Clamp(angle, -maxAngle, maxAngle);
		transform.localRotation = Quaternion.Euler(0f, 0f, -angle);
		TheManager.rcc_controller.steerInput = angle / maxAngle;
	}
}
