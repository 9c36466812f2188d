// Stand-in for Realistic Car Controller's RCC_WheelCollider: sits on a wheel of the car beside
// Unity's WheelCollider (which it hands out as `wheelCollider`) and holds the wheel's tuning (camber)
// and its brake caliper. SetProperBehaviourSettings puts the wheel's grip back to the friction it
// had when the car was made.
using UnityEngine;

public class RCC_WheelCollider : MonoBehaviour
{
	public float camber;
	public GameObject caliper;
	public bool caliperLeft;
	public bool uc;

	WheelFrictionCurve forwardFrictionCurve, sidewaysFrictionCurve;
	bool frictionRecorded;

	public WheelCollider wheelCollider
	{
		get { return GetComponent<WheelCollider>(); }
	}

	void Awake()
	{
		WheelCollider wc = wheelCollider;
		if (wc == null) return;
		forwardFrictionCurve = wc.forwardFriction;
		sidewaysFrictionCurve = wc.sidewaysFriction;
		frictionRecorded = true;
	}

	public void SetProperBehaviourSettings()
	{
		WheelCollider wc = wheelCollider;
		if (wc == null || !frictionRecorded) return;
		wc.forwardFriction = forwardFrictionCurve;
		wc.sidewaysFriction = sidewaysFrictionCurve;
	}
}
