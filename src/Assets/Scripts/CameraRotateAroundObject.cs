using UnityEngine;

public class CameraRotateAroundObject : MonoBehaviour {

	public float xStarted;
	public float yStarted;
	public float xStartedPivot;
	public float yStartedPivot;
	public bool touched;
	public bool reset;

	float speed = 100f;

	Quaternion startRotation;

	void Start()
	{
		startRotation = transform.localRotation;
	}

	void Update()
	{
		if(touched)
		{
			float x = xStartedPivot;
			if(x > 180f)
			{
				x -= 360f;
			}

			x = Mathf.Clamp(x - (UICamera.lastWorldPosition.y - yStarted) * speed, -10f, 80f);
			float y = yStartedPivot + (UICamera.lastWorldPosition.x - xStarted) * speed;

			transform.rotation = Quaternion.Euler(x, y, transform.rotation.eulerAngles.z);
		}
		else if(reset)
		{
			transform.localRotation = Quaternion.Slerp(transform.localRotation, startRotation, Time.deltaTime * 5f);
		}
	}
}
