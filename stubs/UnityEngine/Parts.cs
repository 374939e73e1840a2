// Stand-in for the Unity components and assets that the scripts only set or read: Renderer,
// Material, TrailRenderer, Animator, AudioSource, Texture, Texture2D, TextAsset, AddComponentMenu.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Material : Object {

		public Texture mainTexture;
	}

	public class Renderer : Component {

		Material own;

		public Material material {
			get { return own ?? (own = new Material ()); }
		}

		internal override void Copied () {
			own = own == null ? null : new Material { mainTexture = own.mainTexture };
		}
	}

	public class TrailRenderer : Renderer {

		public float time;
	}

	/// <summary>
	/// Only the bools are kept and no states, clips or transitions run, whereas Unity's Animator
	/// plays its controller's states.
	/// </summary>
	public class Animator : Behaviour {

		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue (name, out bool value) && value;
		}

		internal override void Copied () {
			bools = new Dictionary<string, bool> (bools);
		}
	}

	public class AudioSource : Behaviour {

		public float volume = 1;
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class TextAsset : Object {

		public string text;

		public TextAsset (string text) {
			this.text = text;
		}

		public override string ToString () {
			return text;
		}
	}

	public class AddComponentMenu : Attribute {

		public AddComponentMenu (string menuName) {
		}
	}
}
