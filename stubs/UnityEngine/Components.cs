// Stand-in for Unity's built-in components (audio, animation, rendering, camera, physics data):
// plain data with no renderer and no physics engine; sounds and animations played are logged.
using System;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		/// <summary>
		/// volumeScale is ignored here, whereas Unity scales the one-shot's volume by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { PlayOneShot(clip); }
		public void PlayOneShot(AudioClip clip) { UnityHost.Player.Log("PlayOneShot " + (clip ? clip.name : "(none)") + " on " + gameObject.name); }
		public void Play() { UnityHost.Player.Log("Play " + (clip ? clip.name : "(none)") + " on " + gameObject.name); }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	public class Animation : Behaviour
	{
		public bool Play() { UnityHost.Player.Log("Animation.Play on " + gameObject.name); return true; }
		/// <summary>
		/// Always returns true here. Unity returns false when no clip of that name can be played.
		/// </summary>
		public bool Play(string animation) { UnityHost.Player.Log("Animation.Play " + animation + " on " + gameObject.name); return true; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;
		/// <summary>
		/// Unity copies the renderer's shared material on first access. Here a new white material
		/// named after the object is made, so no color or texture carries over.
		/// </summary>
		public Material material { get { return own ?? (own = new Material { name = gameObject.name }); } set { own = value; } }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindWithTag("MainCamera");
				return g ? g.GetComponent<Camera>() : null;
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
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true, isKinematic, freezeRotation;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public class WheelCollider : Collider
	{
		public float brakeTorque, motorTorque, steerAngle;
	}

	public class HingeJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[0];
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { UnityHost.Player.Log("Activity indicator"); }
	}
}
