// Stand-in for Realistic Car Controller's RCC_CarControllerV3 (the vehicle): a plain car. Each
// physics step (Engine.PhysicsStep) turns the inputs into motion: gas (times boostInput while NoS
// lasts, which boosting spends) raises the speed up to maxspeed, brake and handbrake lower it, the
// car moves along its forward by its speed and steering turns it in proportion to the speed. The
// gearbox follows the speed (automatic, as RCC_Settings says) or the gear the game shifts to with
// ChangingGear; engineRPM follows the speed within the current gear. The speed is kept in the
// car's Rigidbody velocity when it has one, so what the game sets there (zero on a reset, forces)
// counts; the controller itself moves the transform (the Rigidbody stand-in simulates nothing).
// When the controller is disabled the car only rolls out.
// A force that throws the car up lifts it off the level ground it stood on; gravity brings it back
// down there, and its wheels touch the ground only while it is on it.
using System.Collections;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public enum WheelType { RWD, AWD }

	// Inputs (set by the game's drive buttons).
	public float gasInput, brakeInput, steerInput, handbrakeInput;
	public float boostInput = 1f;
	public bool canControl = true;

	// Wheels and body.
	public RCC_WheelCollider FrontLeftWheelCollider, FrontRightWheelCollider, RearLeftWheelCollider, RearRightWheelCollider;
	public Transform RearLeftWheelTransform, RearRightWheelTransform;
	public GameObject chassis;

	// Engine and gearbox.
	public float engineTorque = 2000f;
	public float brakeTorque = 2000f;
	public float maxspeed = 220f;
	public float speed;
	public float engineRPM;
	public int direction = 1;
	public int currentGear;
	public int totalGears = 6;
	public bool changingGear;
	public float gearShiftingDelay = .35f;
	public bool useTurbo;
	public WheelType _wheelTypeChoise = WheelType.RWD;
	public bool ABS = true, TCS = true, ESP = true;
	public float NoS = 100f;
	public bool driftingNow;
	public bool repairNow;
	public float mileMultiplier = 1f;

	// Sound and effects the game hands over.
	public float maxEngineSoundPitch = 1.75f;
	public float maxEngineSoundVolume = 1f;
	public GameObject offroadDefaultParticleObject;
	public ParticleSystem defaultOffroadParticle;
	public ParticleSystem.EmissionModule offroadEmission;
	public ParticleSystem.MainModule mainOffroadParticleModule;
	public Material defaultOffroadParticleMat;

	const float minEngineRPM = 1000f, maxEngineRPM = 7000f;
	const float NoSConsumption = 25f;          // NoS per second while boosting
	const float handbrakeDeceleration = 20f;   // km/h per second at full handbrake
	const float rollingDeceleration = 3f;      // km/h per second, always
	const float driftSpeed = 20f;              // km/h: below this the handbrake only stops the car
	const float steerRate = 1.5f;              // degrees per second, per km/h, at full steering
	const float steerSpeedLimit = 60f;         // km/h above which the turn rate stops growing

	bool engineRunning = true;
	bool airborne;
	float groundHeight;
	bool subscribed;
	Vector3 ownVelocity;

	void Awake()
	{
		Engine.PhysicsStep += PhysicsStep;
		subscribed = true;
	}

	void OnDestroy()
	{
		Unsubscribe();
	}

	void Unsubscribe()
	{
		if (subscribed) Engine.PhysicsStep -= PhysicsStep;
		subscribed = false;
	}

	public void KillEngine()
	{
		engineRunning = false;
	}

	public void StartEngine()
	{
		engineRunning = true;
	}

	public IEnumerator ChangingGear(int gear)
	{
		changingGear = true;
		yield return new WaitForSeconds(gearShiftingDelay);
		if (gear == -1)
		{
			currentGear = 0;
			direction = -1;
		}
		else
		{
			currentGear = gear;
			direction = 1;
		}
		changingGear = false;
	}

	// Top speed (km/h) of a gear: the gears share maxspeed evenly.
	float GearTopSpeed(int gear)
	{
		return maxspeed * (Mathf.Clamp(gear, 0, totalGears - 1) + 1) / Mathf.Max(1, totalGears);
	}

	Vector3 Velocity
	{
		get { Rigidbody rigid = GetComponent<Rigidbody>(); return rigid != null ? rigid.velocity : ownVelocity; }
		set { Rigidbody rigid = GetComponent<Rigidbody>(); if (rigid != null) rigid.velocity = value; else ownVelocity = value; }
	}

	void PhysicsStep()
	{
		if (this == null) { Unsubscribe(); return; }
		if (!gameObject.activeInHierarchy) return;

		float dt = Time.fixedDeltaTime;
		// Signed speed along the car's forward, km/h (the tires take away sideways motion).
		float v = Vector3.Dot(Velocity, transform.forward) * 3.6f;
		float vy = Velocity.y;

		if (enabled) v = Drive(v, dt);
		else v = Slow(v, rollingDeceleration * dt);

		v = Mathf.Clamp(v, -maxspeed, maxspeed);
		speed = Mathf.Abs(v);
		Velocity = transform.forward * (v / 3.6f);
		Velocity += Vector3.up * Fly(vy, dt);
		transform.position += Velocity * dt;
	}

	float Drive(float v, float dt)
	{
		if (repairNow) repairNow = false; // nothing is deformed in the stand-in: repaired at once

		if (!canControl)
		{
			gasInput = 0f;
			brakeInput = 0f;
			boostInput = 1f;
			handbrakeInput = 1f;
		}

		bool automatic = RCC_Settings.instance.useAutomaticGear;
		float currentSpeed = Mathf.Abs(v);

		// Automatic gearbox: reverse on the brake at a standstill, back to first when it is let go,
		// and up or down with the speed.
		if (automatic && !changingGear)
		{
			if (direction == 1 && brakeInput > .9f && v < 3.6f)
				StartCoroutine(ChangingGear(-1));
			else if (direction == -1 && brakeInput < .1f && v > -3.6f)
				StartCoroutine(ChangingGear(0));
			else if (direction == 1 && currentGear < totalGears - 1 && currentSpeed > GearTopSpeed(currentGear) * .9f)
				StartCoroutine(ChangingGear(currentGear + 1));
			else if (direction == 1 && currentGear > 0 && currentSpeed < GearTopSpeed(currentGear - 1) * .6f)
				StartCoroutine(ChangingGear(currentGear - 1));
		}

		// In reverse the brake pedal drives backwards and the gas pedal brakes.
		float throttle = Mathf.Clamp01(direction == 1 ? gasInput : brakeInput);
		float brake = Mathf.Clamp01(direction == 1 ? brakeInput : gasInput);
		float handbrake = Mathf.Clamp01(handbrakeInput);

		// Nitrous: boostInput multiplies the engine's pull while there is NoS left, and spends it.
		float boost = 1f;
		if (boostInput > 1f && NoS > 0f && throttle > .5f && direction == 1 && engineRunning)
		{
			boost = boostInput;
			NoS = Mathf.Max(0f, NoS - NoSConsumption * dt);
		}

		// Engine: accelerates up to the top speed of the gear (automatic: maxspeed), none while shifting.
		if (engineRunning && !changingGear && throttle > 0f)
		{
			float cap = direction == -1 ? GearTopSpeed(0) : automatic ? maxspeed : GearTopSpeed(currentGear);
			float along = v * direction;
			if (along < cap)
				v = Mathf.Min(along + engineTorque / 100f * throttle * boost * dt, cap) * direction;
		}

		// Brakes, handbrake and rolling resistance.
		v = Slow(v, (brake * brakeTorque / 125f + handbrake * handbrakeDeceleration + rollingDeceleration) * dt);

		// Steering turns the car in proportion to its speed (backwards when reversing).
		float steer = Mathf.Clamp(steerInput, -1f, 1f);
		float yawRate = steer * steerRate * Mathf.Min(Mathf.Abs(v), steerSpeedLimit) * (v < 0 ? -1f : 1f);
		if (yawRate != 0f) transform.Rotate(0f, yawRate * dt, 0f, Space.World);

		currentSpeed = Mathf.Abs(v);
		driftingNow = handbrake > .1f && currentSpeed > driftSpeed && Mathf.Abs(steer) > .1f;

		if (!engineRunning)
			engineRPM = 0f;
		else
			engineRPM = Mathf.Lerp(minEngineRPM, maxEngineRPM, currentSpeed / (direction == -1 ? GearTopSpeed(0) : GearTopSpeed(currentGear)));

		return v;
	}

	// Height: up off the ground when something throws the car up, down by gravity, back on the ground at the height it left.
	float Fly(float vy, float dt)
	{
		if (!airborne && vy > 0f) { groundHeight = transform.position.y; SetAirborne(true); }
		if (!airborne) return 0f;
		Rigidbody rigid = GetComponent<Rigidbody>();
		if (rigid == null || rigid.useGravity) vy -= 9.81f * dt;
		if (transform.position.y + vy * dt <= groundHeight)
		{
			SetAirborne(false);
			vy = 0f;
			transform.position = new Vector3(transform.position.x, groundHeight, transform.position.z);
		}
		return vy;
	}

	// The wheels touch the ground only while the car is on it.
	void SetAirborne(bool value)
	{
		airborne = value;
		foreach (RCC_WheelCollider wheel in new[] { FrontLeftWheelCollider, FrontRightWheelCollider, RearLeftWheelCollider, RearRightWheelCollider })
			if (wheel != null && wheel.wheelCollider != null) wheel.wheelCollider.isGrounded = !value;
	}

	static float Slow(float v, float amount)
	{
		return v > 0f ? Mathf.Max(0f, v - amount) : Mathf.Min(0f, v + amount);
	}
}
