// Stand-ins for Unity's physics, rendering, sound and animation components and assets. They keep
// what they are told and simulate nothing: contacts come from the host (EngineHost.Collide/Trigger).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>The sums of the forces and torques asked of it.</summary>
		public Vector3 force, torque;
		public void AddForce(Vector3 f) { force += f; }
		public void AddTorque(Vector3 t, ForceMode mode) { torque += t; }
		public void AddTorque(Vector3 t) { torque += t; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class SphereCollider : Collider { }
	public class BoxCollider : Collider { }

	public class Collision
	{
		public readonly GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Texture : Object
	{
		public int width = 64, height = 64;
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class TextAsset : Object
	{
		public readonly string text;
		public TextAsset(string text) { this.text = text; }
	}
	public class AudioClip : Object { }
	public class Shader : Object { }
	public class RuntimeAnimatorController : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string property, float value) { floats[property] = value; }
		public float GetFloat(string property) { float v; return floats.TryGetValue(property, out v) ? v : 0; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class SkinnedMeshRenderer : Renderer { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float pitch = 1;
		public bool isPlaying;
		/// <summary>The last clip played, by Play or PlayOneShot.</summary>
		public AudioClip lastClip;
		public void PlayOneShot(AudioClip c) { lastClip = c; }
		public void Play() { isPlaying = true; lastClip = clip; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public bool enableEmission = true;
		public Color startColor = Color.white;
		public float startLifetime = 1;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public struct AnimatorStateInfo
	{
		/// <summary>0: the stand-in reports no state.</summary>
		public int nameHash;
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
		/// <summary>A stable, non-zero hash of the state name.</summary>
		public static int StringToHash(string name)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name) h = (h ^ c) * 16777619;
				return h == 0 ? 1 : h;
			}
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		/// <summary>The enabled cameras of active objects.</summary>
		public static Camera[] allCameras
		{
			get { return EngineHost.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToArray(); }
		}
		/// <summary>The point at distance z in front of the camera that the screen point (origin at the
		/// bottom left) looks at, for a perspective camera of this field of view.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float half = p.z * (float)System.Math.Tan(fieldOfView * System.Math.PI / 360.0);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * half * aspect, (p.y / Screen.height * 2 - 1) * half, p.z);
			return transform.position + transform.rotation * local;
		}
	}
}
