// Stand-in for the Unity engine: the components the game uses, kept plain (blank textures, sounds that only say they play, sphere colliders).
using System;
using System.Linq;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Material
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset;
		// The position is a point of the screen from 0 to 1, the inset is in pixels.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Stays playing until Stop is called; Unity clears isPlaying when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; Debug.Log("sound " + name); }
		public void Stop() { isPlaying = false; }
	}

	// Every collider is a sphere about the object's position; all of them act as triggers.
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	// Walks on the ground plane y = 0.
	public class CharacterController : Collider
	{
		public bool isGrounded { get { return transform.position.y <= 0.001f; } }
		public void Move(Vector3 motion)
		{
			// Passes through every other collider and stops only at y = 0; Unity's Move is blocked
			// by colliders.
			Vector3 p = transform.position + motion;
			if (p.y < 0) p.y = 0;
			transform.position = p;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = maxDistance };
			foreach (Collider c in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
			{
				Vector3 oc = c.transform.position - ray.origin;
				float along = Vector3.Dot(oc, ray.direction), off = oc.magnitude * oc.magnitude - along * along;
				if (!c.enabled || along <= 0 || off > c.radius * c.radius) continue;
				float d = along - (float)Math.Sqrt(c.radius * c.radius - off);
				if (d < hit.distance) hit = new RaycastHit { transform = c.transform, distance = d };
			}
			return hit.transform != null;
		}
	}

	// A pinhole camera with a vertical field of view of 60 degrees.
	public class Camera : Behaviour
	{
		const float tan = 0.57735f;
		/// <summary>
		/// Ignores whether the camera is enabled; Unity's main picks only an enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }
		public Ray ScreenPointToRay(Vector3 p)
		{
			Quaternion q = transform.rotation;
			Vector3 d = q * Vector3.forward + q * Vector3.right * ((p.x / Screen.width * 2 - 1) * tan * aspect) + q * Vector3.up * ((p.y / Screen.height * 2 - 1) * tan);
			return new Ray(transform.position, d);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Quaternion q = transform.rotation;
			Vector3 d = p - transform.position;
			float z = Vector3.Dot(d, q * Vector3.forward);
			return new Vector3((Vector3.Dot(d, q * Vector3.right) / z / (tan * aspect) + 1) / 2 * Screen.width, (Vector3.Dot(d, q * Vector3.up) / z / tan + 1) / 2 * Screen.height, z);
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public class UnityEvent
	{
		event UnityAction calls;
		public void AddListener(UnityAction call) { calls += call; }
		public void Invoke() { calls?.Invoke(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}
