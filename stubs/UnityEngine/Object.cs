// Stand-in for Unity's Object, GameObject, Component, Behaviour and MonoBehaviour: the scene's
// objects, their components, Instantiate, Destroy, SendMessage and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;

		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		// Clones a GameObject with its children and components; fields that point into the
		// original hierarchy are pointed at their copies.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			// The cast means only GameObjects can be copied here; Unity also accepts a component,
			// cloning its object and returning the copy's component.
			GameObject copy = ((GameObject)original).Copy (null, copies);
			copy.name = original.name + "(Clone)";
			foreach (Object o in copies.Values) {
				if (o is Component c && !(c is Transform)) {
					Remap (c, c.GetType (), copies);
				}
			}
			copy.transform.position = position;
			// The rotation argument is ignored and copies always come out unturned, whereas Unity
			// applies the given rotation.
			copy.transform.eulerAngles = Vector3.zero;
			return copy;
		}

		static void Remap (Component c, Type type, Dictionary<Object, Object> copies) {
			for (; type != typeof(Object); type = type.BaseType) {
				foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue (c);
					if (value is Object o && copies.ContainsKey (o)) {
						f.SetValue (c, copies[o]);
					} else if (value is Object[] list && Array.Exists (list, e => e != null && copies.ContainsKey (e))) {
						Array mapped = (Array)list.Clone ();
						for (int i = 0; i < list.Length; i++) {
							if (list[i] != null && copies.ContainsKey (list[i])) {
								mapped.SetValue (copies[list[i]], i);
							}
						}
						f.SetValue (c, mapped);
					}
				}
			}
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) {
			if (obj) {
				Engine.destroys.Add (obj);
			}
		}

		internal Object CloneFields () {
			return (Object)MemberwiseClone ();
		}
	}

	public enum SendMessageOptions {
		RequireReceiver,
		DontRequireReceiver
	}

	public class GameObject : Object {

		public string tag = "Untagged";

		public int layer;

		bool active = true;

		internal List<Component> components = new List<Component> ();

		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			// Only the flag changes here; Unity also runs OnEnable or OnDisable on the object's
			// scripts.
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : class {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return null;
		}

		public T[] GetComponents<T> () where T : class {
			return components.OfType<T> ().ToArray ();
		}

		// Calls the named method on each script of the object, without the value where it takes none.
		public void SendMessage (string methodName, object value, SendMessageOptions options) {
			// options is ignored, so a missing receiver passes silently, whereas Unity logs an
			// error under RequireReceiver.
			foreach (Component c in components.ToArray ()) {
				MethodInfo m = MonoBehaviour.Method (c.GetType (), methodName);
				if (m != null) {
					m.Invoke (c, m.GetParameters ().Length == 0 ? null : new object[] { value });
				}
			}
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (o => o.activeInHierarchy && o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll (o => o.activeInHierarchy && o.tag == tag).ToArray ();
		}

		internal GameObject Copy (Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject (name);
			copy.tag = tag;
			copy.layer = layer;
			copy.active = active;
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.Attach (parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localYaw = transform.localYaw;
			foreach (Component c in components) {
				if (!(c is Transform)) {
					Component cc = (Component)c.CloneFields ();
					cc.Copied ();
					copy.components.Add (cc);
					copies[c] = cc;
				}
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Copy (copy.transform, copies);
			}
			return copy;
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}

		// Lets a copy made by Instantiate drop what it must not share with the original.
		internal virtual void Copied () {
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool started;

		internal List<KeyValuePair<double, IEnumerator>> routines = new List<KeyValuePair<double, IEnumerator>> ();

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		// A script's method by name, private or public.
		internal static MethodInfo Method (Type type, string name) {
			if (!methods.TryGetValue ((type, name), out MethodInfo m)) {
				m = type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, name)] = m;
			}
			return m;
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator)Method (GetType (), methodName).Invoke (this, null));
		}

		// Drops the coroutines of that method; the compiler names its iterator <methodName>d__N.
		public void StopCoroutine (string methodName) {
			routines.RemoveAll (r => r.Value.GetType ().Name.StartsWith ("<" + methodName + ">"));
		}

		// Runs to the first yield at once; Engine.Step resumes it when its wait is over.
		public void StartCoroutine (IEnumerator routine) {
			Resume (routine);
		}

		internal void Resume (IEnumerator routine) {
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add (new KeyValuePair<double, IEnumerator> (Engine.now + (wait == null ? 0 : wait.seconds), routine));
			}
		}

		internal override void Copied () {
			started = false;
			routines = new List<KeyValuePair<double, IEnumerator>> ();
		}
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
