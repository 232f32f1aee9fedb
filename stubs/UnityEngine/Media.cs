// Stand-in for Unity's drawing, sound and animation components (UnityEngine). They render and play
// nothing: they hold the values that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Shader : Object {
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
		public Shader shader;
	}

	public class Renderer : Component {
		public Material[] materials = new Material[0];
		public Material material { get { return materials[0]; } }
	}

	// Screen-space texture; its screen rect is its pixel inset.
	public class GUITexture : Behaviour {
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Rect GetScreenRect() { return pixelInset; }
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
		public Color color = Color.white;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class LensFlare : Behaviour {
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, pitch = 1, time;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) {
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AnimationState {
		public float speed = 1, time, normalizedTime;
	}

	// A state is made the first time a clip name is used.
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue(name, out AnimationState state)) states[name] = state = new AnimationState();
				return state;
			}
		}
		public bool Play(string animation) { return this[animation] != null; }
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
	}

	public class ParticleSystem : Component {
		public void Play() {
		}
		public void Stop() {
		}
	}
}
