// Stand-in for Realistic Car Controller's RCC_Camera: the chase camera. Its child holds the Camera.
// In TPS mode it stays behind its target car (set with SetPlayerCar) at TPSDistance and TPSHeight,
// turning after the car's heading (scaled time, so it rests while the game is frozen), looking at
// it, with a field of view between TPSMinimumFOV and TPSMaximumFOV by the car's speed. In FPS mode
// it leaves its placement to whoever parented it (hood, inside or cinematic positions).
// ChangeCamera(TPS) takes it off such a parent.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
	public enum CameraMode { TPS, FPS }

	public CameraMode cameraMode = CameraMode.TPS;
	public float TPSDistance = 6f;
	public float TPSHeight = 2f;
	public float TPSMinimumFOV = 50f;
	public float TPSMaximumFOV = 70f;
	public bool carGrounded = true;
	public TweenPosition cameraShakeTween;

	const float rotationDamping = 3f;

	RCC_CarControllerV3 playerCar;
	Transform target;

	public void SetPlayerCar(GameObject player)
	{
		target = player.transform;
		playerCar = player.GetComponentInParent<RCC_CarControllerV3>();
		RCC_CameraConfig config = player.GetComponentInParent<RCC_CameraConfig>();
		if (config != null)
		{
			TPSDistance = config.distance;
			TPSHeight = config.height;
		}
	}

	public void ChangeCamera(CameraMode mode)
	{
		cameraMode = mode;
		if (mode == CameraMode.TPS) transform.SetParent(null);
	}

	void LateUpdate()
	{
		if (cameraMode != CameraMode.TPS || target == null) return;

		float yaw = Mathf.LerpAngle(transform.eulerAngles.y, target.eulerAngles.y, rotationDamping * Time.deltaTime);
		Vector3 position = target.position - Quaternion.Euler(0f, yaw, 0f) * Vector3.forward * TPSDistance;
		position.y = target.position.y + TPSHeight;
		transform.position = position;
		transform.LookAt(target);

		Camera cam = GetComponentInChildren<Camera>();
		if (cam != null && playerCar != null)
			cam.fieldOfView = Mathf.Lerp(TPSMinimumFOV, TPSMaximumFOV, playerCar.speed / 150f);
	}
}
