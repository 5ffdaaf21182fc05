// A plain stand-in for Unity's engine: renderers, sound, physics, navigation and animation, with no
// rendering, mixing or path finding of their own. Materials and clips are blank placeholders with a name.
using System.Collections.Generic;

namespace UnityEngine {

	public class Material : Object {
		public Material(string name) { this.name = name; }
	}

	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class Renderer : Component {
		public Material material;
		public bool enabled = true;
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class ParticleSystem : Component {
		public bool enableEmission;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;

		public void Play() {
			if (AudioListener.volume > 0)
				Engine.Print("sound: " + (clip == null ? "" : clip.name));
		}
	}

	// A box of this size centred on its object.
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics {
		// Hits the object that the user taps, while it is active and has a Collider.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) {
			hit = new RaycastHit();
			GameObject target = Input.target;
			Collider collider = target == null ? null : target.GetComponent<Collider>();
			if (collider == null || !target.activeInHierarchy)
				return false;
			hit.collider = collider;
			hit.transform = target.transform;
			hit.point = Input.point ?? target.transform.position;
			return true;
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach (var go in Engine.objects) {
					Camera c = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && go.activeInHierarchy && c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 point) { return new Ray(transform.position, transform.rotation * new Vector3(0, 0, 1)); }
	}

	// Moves its object straight toward the destination; stays put until one is set.
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		Vector3 target;
		bool hasTarget;

		public Vector3 destination {
			get { return hasTarget ? target : transform.position; }
			set { target = value; hasTarget = true; }
		}

		internal void Move() {
			float left = Vector3.Distance(transform.position, target), step = speed * Time.deltaTime;
			if (hasTarget && left > 0)
				transform.position = left <= step ? target : transform.position + (target - transform.position) * (step / left);
		}
	}

	// Stands in for the controller asset: a state with a next one moves on after a second.
	public class Animator : Behaviour {
		public Dictionary<string, string> next = new Dictionary<string, string>();
		internal string state = "";
		float time;

		public void Play(string name) {
			if (name != state) {
				state = name;
				time = 0;
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(state); }

		internal void Tick() {
			string following;
			time += Time.deltaTime;
			if (time >= 1 - Engine.Epsilon && next.TryGetValue(state, out following)) {
				state = following;
				time = 0;
			}
		}
	}

	public struct AnimatorStateInfo {
		string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return state == name; }
	}
}
