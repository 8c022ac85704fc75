// Stand-in for the Unity engine's devices and assets: Camera, audio (one printed line for each request),
// the mixer snapshots, Light, ParticleSystem, Animation, Animator, sprites, materials and scene loading.
// Nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float[] layerCullDistances = new float[32];
		public bool layerCullSpherical;

		/// <summary>A ray from the camera through a point of the 1920 x 1080 screen; fieldOfView is vertical.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 local = new Vector3((position.x / Screen.width * 2f - 1f) * tan * Screen.width / Screen.height,
				(position.y / Screen.height * 2f - 1f) * tan, 1f);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log(name + " plays " + clip + (loop ? " (loop)" : string.Empty));
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			Debug.Log(name + " plays once " + clip + " at volume " + volumeScale.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("One shot audio at " + position + " plays " + clip); }

		public void Stop()
		{
			isPlaying = false;
			Debug.Log(name + " stops");
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class ParticleSystem : Component
	{
		public void Play() { Debug.Log(name + " particles play"); }
	}

	public class AnimationClip : Object
	{
		public float length;

		public AnimationClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1f;
		public float time;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();

		public string playing { get; private set; }

		public AnimationState this[string name] { get { return _states[name]; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			_states[newName] = new AnimationState { name = newName, length = clip.length };
		}

		public bool Play(string animation)
		{
			playing = _states[animation].name;
			return true;
		}

		public void Stop() { playing = null; }
	}

	public static class Animator
	{
		public static int StringToHash(string name)
		{
			int hash = 17;
			foreach (char c in name)
				hash = hash * 31 + c;
			return hash;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Shader : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

		public Material(Shader shader) { name = shader == null ? "Material" : shader.name; }

		public void SetFloat(string name, float value) { _floats[name] = value; }
		public float GetFloat(string name) { return _floats[name]; }
	}

	public class RenderTexture : Object { }

	public static class Graphics
	{
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixerSnapshot : Object
	{
		/// <summary>The snapshot the mixer last moved to.</summary>
		public static AudioMixerSnapshot active { get; private set; }

		public AudioMixerSnapshot(string name) { this.name = name; }

		public void TransitionTo(float timeToReach)
		{
			active = this;
			Debug.Log("Audio mixer snapshot " + name);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public class AsyncOperation { }

	public static class SceneManager
	{
		/// <summary>The scene replaces the current one after this frame.</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			Engine._pendingScene = sceneName;
			return new AsyncOperation();
		}
	}
}
