// Stand-in for the Unity engine (not Unity itself): the components that the game's scripts use.
// Nothing is rendered or heard; each keeps the state that the scripts set and read.
namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// The inset moved by the position in screen units; scale is not drawn.
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest (Vector3 screenPosition) { return gameObject.activeInHierarchy && GetScreenRect().Contains(screenPosition); }
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Font : Object { }

	public class Material : Object
	{
		public Color color = Color.white;

		public void SetColor (string propertyName, Color value)
		{
			if (propertyName == "_Color")
				color = value;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play () { isPlaying = true; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Host.scene)
					if (g.activeInHierarchy && g.camera && g.camera.enabled)
						return g.camera;
				return null;
			}
		}

		// The ray starts at the point's place on the screen, at the camera's depth, and looks along z.
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray(new Vector3(position.x / Screen.width, position.y / Screen.height, transform.position.z), Vector3.forward);
		}
	}

	// A box around the object's position, as wide and high as its scale.
	public class Collider : Component { }

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity); }

		// The nearest active collider whose box the ray passes through, ahead and within the distance.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject g in Host.scene)
			{
				Transform box = g.transform;
				if (!g.activeInHierarchy || !g.GetComponent<Collider>() || ray.direction.z == 0)
					continue;
				float distance = (box.position.z - ray.origin.z) / ray.direction.z;
				Vector3 point = ray.origin + ray.direction * distance;
				if (distance >= 0 && distance <= nearest && Mathf.Abs(point.x - box.position.x) <= box.localScale.x / 2
					&& Mathf.Abs(point.y - box.position.y) <= box.localScale.y / 2)
				{
					nearest = distance;
					hitInfo.transform = box;
				}
			}
			return hitInfo.transform;
		}
	}
}
