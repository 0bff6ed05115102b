// Stand-in for the Unity engine: the plain parts the scripts use. Nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public sealed class Font : Object
	{
		/// <summary>
		/// Feeds a renderer's glyph texture, so there is nothing to do.
		/// </summary>
		public void RequestCharactersInTexture(string characters)
		{
		}
	}

	public sealed class Material : Object
	{
		public Color color = Color.white;

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		Material ownMaterial;

		/// <summary>
		/// The renderer's own copy of its material, made on first read.
		/// </summary>
		public Material material
		{
			get
			{
				if (ownMaterial == null)
				{
					ownMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
					sharedMaterial = ownMaterial;
				}
				return ownMaterial;
			}
			set
			{
				sharedMaterial = value;
				ownMaterial = value;
			}
		}
	}

	public class Collider : Component
	{
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			// Unlike Unity, which returns the first enabled camera tagged MainCamera, this returns
			// the first Camera on any active object, whatever its tag.
			get { return (Camera)Object.FindObjectOfType(typeof(Camera)); }
		}
	}

	public sealed class AnimationClip : Object
	{
		public float length;
	}

	public sealed class AnimationState
	{
		/// <summary>
		/// Never advanced in this stub, unlike Unity, where it grows while the state plays.
		/// </summary>
		public float time;
		public AnimationClip clip;
	}

	/// <summary>
	/// Plays named clips in game time; a clip plays for its length.
	/// </summary>
	public sealed class Animation : Behaviour
	{
		public AnimationClip clip;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		double playStart;

		public void AddClip(AnimationClip newClip, string newName)
		{
			AnimationState state = new AnimationState();
			state.clip = newClip;
			states[newName] = state;
			if (clip == null)
				clip = newClip;
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				return states.TryGetValue(name, out state) ? state : null;
			}
		}

		public bool isPlaying
		{
			get { return playing != null && Host.time - playStart < playing.clip.length; }
		}

		public bool Play()
		{
			foreach (KeyValuePair<string, AnimationState> pair in states)
			{
				if (pair.Value.clip == clip)
					return Play(pair.Key);
			}
			return false;
		}

		public bool Play(string animationName)
		{
			AnimationState state = this[animationName];
			if (state == null)
			{
				Debug.LogError("The animation state " + animationName + " could not be played because it couldn't be found!");
				return false;
			}
			playing = state;
			playStart = Host.time;
			return true;
		}

		public void Stop()
		{
			playing = null;
		}

		internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
		{
			foreach (KeyValuePair<string, AnimationState> pair in ((Animation)source).states)
				AddClip(pair.Value.clip, pair.Key);
			clip = ((Animation)source).clip;
		}
	}

	public sealed class AudioClip : Object
	{
		public float length;
	}

	/// <summary>
	/// Silent: it only keeps what it was asked to play.
	/// </summary>
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = clip != null;
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
		}
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];

		public void Clear()
		{
			triangles = new int[0];
			vertices = new Vector3[0];
		}

		public void RecalculateNormals()
		{
		}

		public void RecalculateBounds()
		{
		}
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public sealed class TextAsset : Object
	{
		public string text;

		public TextAsset(string text)
		{
			this.text = text;
		}

		public override string ToString()
		{
			return text;
		}
	}
}
