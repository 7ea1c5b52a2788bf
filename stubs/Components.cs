// Stand-in for the Unity engine's components: Animator, AudioSource, Camera, physics (not simulated), meshes and the Inspector attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public string state;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		/// <summary>
		/// Play only records the state name: nothing is animated, and the layer and time arguments
		/// are ignored.
		/// </summary>
		public void Play(string stateName) { state = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	/// <summary>Plays on enable when playOnAwake is set, and stops on disable, as Unity's does.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public float minDistance = 1f;
		public float spatialBlend;
		public bool isPlaying { get; private set; }
		/// <summary>The clip of the last PlayOneShot, and how many have played: what a listener would hear.</summary>
		public AudioClip lastOneShot;
		public int oneShots;

		public void Play() { if (isActiveAndEnabled) isPlaying = true; }
		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip)
		{
			if (!isActiveAndEnabled) return;
			lastOneShot = clip;
			oneShots++;
		}

		internal override void EnabledChanged(bool now)
		{
			if (!now) isPlaying = false;
			else if (playOnAwake && clip != null) isPlaying = true;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		/// <summary>
		/// No physics step runs here, so velocity changes only when a script writes it; in Unity
		/// the simulation updates it.
		/// </summary>
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public float maxAngularVelocity = 7f;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public struct WheelFrictionCurve
	{
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	public struct WheelHit
	{
		public Vector3 point;
		public float force, forwardSlip, sidewaysSlip;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
		public float radius = 0.5f, suspensionDistance = 0.3f;
		public Vector3 center;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		/// <summary>
		/// Always reports no ground contact, unlike Unity, which fills hit when the wheel touches a
		/// collider.
		/// </summary>
		public bool GetGroundHit(out WheelHit hit) { hit = new WheelHit(); return false; }
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public Collision(GameObject other) { gameObject = other; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Transform transform { get; internal set; }
	}

	/// <summary>Nothing is simulated, so a ray finds nothing.</summary>
	public static class Physics
	{
		/// <summary>
		/// Always returns false with an empty hit; Unity casts the ray against the scene's
		/// colliders.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public static class LayerMask
	{
		static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static int NameToLayer(string layerName) { return layers.IndexOf(layerName); }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public Vector4[] tangents = new Vector4[0];
		public int[] triangles = new int[0];
		public Color[] colors = new Color[0];
		public Vector2[] uv = new Vector2[0];
		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; tangents = new Vector4[0]; triangles = new int[0]; colors = new Color[0]; uv = new Vector2[0]; }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class SkinnedMeshRenderer : Component
	{
		public Transform[] bones = new Transform[0];
	}

	public class Material : Object { }

	public class AnimationCurve { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	/// <summary>Adds the required component when the script is added, as the editor does.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}
