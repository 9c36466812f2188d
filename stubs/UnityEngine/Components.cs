// Stand-in for the Unity engine's plain components and assets that the game's scripts touch
// (Camera, Light, LensFlare, Rigidbody, colliders, audio, materials, textures, particles,
// Projector, ...): they hold the values the scripts set and read; nothing is rendered or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }

	public enum LightShadows { None, Hard, Soft }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	[Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }
	public struct JointSpring { public float spring, damper, targetPosition; }
	public struct WheelFrictionCurve { public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness; }

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class RenderTexture : Texture
	{
		public int width, height, depth;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; properties = new Dictionary<string, object>(source.properties); name = source.name; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetColor(string p, Color c) { properties[p] = c; }
		public Color GetColor(string p) { object v; return properties.TryGetValue(p, out v) ? (Color)v : Color.white; }
		public void SetFloat(string p, float f) { properties[p] = f; }
		public float GetFloat(string p) { object v; return properties.TryGetValue(p, out v) ? (float)v : 0f; }
		public void SetTexture(string p, Texture t) { properties[p] = t; }
		public Texture GetTexture(string p) { object v; return properties.TryGetValue(p, out v) ? (Texture)v : null; }
		public bool HasProperty(string p) { return properties.ContainsKey(p); }
	}

	public class PhysicMaterial : Object { }

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, mute, playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f, nearClipPlane = 0.3f, fieldOfView = 60f, aspect = 16f / 9f;
		public RenderTexture targetTexture;
		public static Camera main { get { return FindObjectOfType<Camera>(); } }
	}

	public class Light : Behaviour
	{
		public LightShadows shadows;
		public float intensity = 1f, range = 10f;
		public Color color = Color.white;
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1f, fadeSpeed = 1f;
		public Color color = Color.white;
	}

	public class Projector : Behaviour
	{
		public Material material;
		public float farClipPlane = 100f, nearClipPlane = 0.1f, orthographicSize = 10f;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material, sharedMaterial;
		public Material[] materials = new Material[0], sharedMaterials = new Material[0];
		public UnityEngine.Rendering.ShadowCastingMode shadowCastingMode;
		public bool receiveShadows = true;
	}
	public class MeshRenderer : Renderer { }
	public class ParticleSystemRenderer : Renderer { }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool isKinematic, useGravity = true;
		public RigidbodyConstraints constraints;
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode mode) { velocity += mode == ForceMode.VelocityChange || mode == ForceMode.Acceleration ? f * (mode == ForceMode.Acceleration ? Time.fixedDeltaTime : 1) : f / mass * (mode == ForceMode.Force ? Time.fixedDeltaTime : 1); }
		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddRelativeForce(Vector3 f, ForceMode mode) { AddForce(transform.TransformDirection(f), mode); }
		public void AddTorque(Vector3 t) { angularVelocity += t / mass * Time.fixedDeltaTime; }
		public void AddExplosionForce(float force, Vector3 position, float radius)
		{
			Vector3 away = transform.position - position;
			if (away.magnitude <= radius) AddForce(away.normalized * force * (1f - away.magnitude / radius), ForceMode.Force);
		}
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MoveRotation(Quaternion r) { rotation = r; }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public PhysicMaterial material, sharedMaterial;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}
	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
	public class MeshCollider : Collider { }

	public class WheelCollider : Collider
	{
		public float radius = 0.35f, suspensionDistance = 0.2f, motorTorque, brakeTorque, steerAngle, rpm;
		public bool isGrounded = true;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
	}

	public class ConfigurableJoint : Component
	{
		public Rigidbody connectedBody;
		public bool enableCollision, autoConfigureConnectedAnchor;
	}

	public class ContactPoint { public Vector3 point, normal; }

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public class ParticleSystem : Component
	{
		public struct MainModule { public float startSpeedMultiplier, startSizeMultiplier; }
		public struct EmissionModule { public bool enabled; public float rateOverTimeMultiplier; }
		public struct VelocityOverLifetimeModule { public float xMultiplier, yMultiplier, zMultiplier; }
		public MainModule main;
		public EmissionModule emission;
		public VelocityOverLifetimeModule velocityOverLifetime;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
