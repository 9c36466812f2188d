// Stand-in for the Unity engine's plain components and assets that the game's scripts touch
// (Camera, Light, LensFlare, Rigidbody, colliders, audio, materials, textures, particles,
// Projector, ...): they hold the values the scripts set and read; nothing is rendered or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

	public enum LightShadows { None, Soft }
	public enum ForceMode { Force, Acceleration, VelocityChange }
	[Flags] public enum RigidbodyConstraints { FreezePositionX = 2, FreezePositionZ = 8 }
	public struct JointSpring { public float damper; }
	public struct WheelFrictionCurve { public float stiffness; }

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
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetColor(string p, Color c) { properties[p] = c; }
		public Color GetColor(string p) { object v; return properties.TryGetValue(p, out v) ? (Color)v : Color.white; }
		public void SetFloat(string p, float f) { properties[p] = f; }
		public float GetFloat(string p) { object v; return properties.TryGetValue(p, out v) ? (float)v : 0f; }
		public void SetTexture(string p, Texture t) { properties[p] = t; }
		public Texture GetTexture(string p) { object v; return properties.TryGetValue(p, out v) ? (Texture)v : null; }
	}

	public class PhysicMaterial : Object { }

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, mute;
		public void Play() { }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f, fieldOfView = 60f, aspect = 16f / 9f;
		public RenderTexture targetTexture;
	}

	public class Light : Behaviour
	{
		public LightShadows shadows;
		public float range = 10f;
		public Color color = Color.white;
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1f;
		public Color color = Color.white;
	}

	public class Projector : Behaviour
	{
		public Material material;
		public float orthographicSize = 10f;
	}

	public class Renderer : Component
	{
		public Material material;
		public UnityEngine.Rendering.ShadowCastingMode shadowCastingMode;
		public bool receiveShadows = true;
	}
	public class MeshRenderer : Renderer { }
	public class ParticleSystemRenderer : Renderer { }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		public void AddForce(Vector3 f, ForceMode mode) { velocity += mode == ForceMode.VelocityChange || mode == ForceMode.Acceleration ? f * (mode == ForceMode.Acceleration ? Time.fixedDeltaTime : 1) : f / mass * (mode == ForceMode.Force ? Time.fixedDeltaTime : 1); }
		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddRelativeForce(Vector3 f, ForceMode mode) { AddForce(transform.TransformDirection(f), mode); }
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
		public bool isTrigger;
	}
	public class BoxCollider : Collider { }

	public class WheelCollider : Collider
	{
		public float suspensionDistance = 0.2f;
		public bool isGrounded = true;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
	}

	public class ConfigurableJoint : Component
	{
		public bool autoConfigureConnectedAnchor;
	}

	public class Collision
	{
		public Collider collider;
	}

	public class ParticleSystem : Component
	{
		public struct MainModule { }
		public struct EmissionModule { }
		public struct VelocityOverLifetimeModule { public float yMultiplier; }
		public MainModule main;
		public EmissionModule emission;
		public VelocityOverLifetimeModule velocityOverLifetime;
	}
}
