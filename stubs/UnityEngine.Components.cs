// Stand-in for UnityEngine (Unity 4): Renderer and Material, legacy Animation, AudioSource and AudioClip.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;

		internal Material Copy() => (Material)MemberwiseClone();
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material();

		internal override void Cloned(Dictionary<Object, Object> map) => material = material?.Copy();
	}

	public enum WrapMode { Once = 1, Loop = 2 }

	public sealed class AnimationState
	{
		internal bool playing;
		internal float time;
		internal List<Transform> mixing = new List<Transform>();

		public string name { get; internal set; }
		public float length { get; internal set; }
		public float speed { get; set; } = 1;
		public WrapMode wrapMode { get; set; }

		public void AddMixingTransform(Transform mix) => mixing.Add(mix);

		internal AnimationState Copy(Dictionary<Object, Object> map)
		{
			var s = (AnimationState)MemberwiseClone();
			s.mixing = mixing.ConvertAll(t => map.TryGetValue(t, out var m) ? (Transform)m : t);
			return s;
		}
	}

	// Named clips with a length; a Loop clip plays until stopped, any other stops after its length at its speed.
	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();
		WrapMode m_wrapMode;

		// The host's clip setup; the first clip added is the default one.
		public void AddClip(string name, float length, WrapMode mode) =>
			states.Add(new AnimationState { name = name, length = length, wrapMode = mode });

		public AnimationState this[string name] => states.Find(s => s.name == name);

		// Like Unity, sets the wrap mode of every clip.
		public WrapMode wrapMode
		{
			get { return m_wrapMode; }
			set
			{
				m_wrapMode = value;
				foreach (var s in states) s.wrapMode = value;
			}
		}

		public bool isPlaying => states.Exists(s => s.playing);

		public bool Play() => states.Count > 0 && Play(states[0].name);

		// Stops the other clips; a clip already playing is not rewound.
		public bool Play(string animation)
		{
			var st = this[animation];
			if (st == null) return false;
			foreach (var s in states)
				if (s != st) s.playing = false;
			if (!st.playing) st.time = 0;
			st.playing = true;
			return true;
		}

		public void CrossFade(string animation) => Play(animation);

		public void Stop()
		{
			foreach (var s in states) s.playing = false;
		}

		internal void Advance(float dt)
		{
			foreach (var s in states)
				if (s.playing && (s.time += dt * Math.Abs(s.speed)) >= s.length && s.wrapMode != WrapMode.Loop) s.playing = false;
		}

		internal override void Cloned(Dictionary<Object, Object> map) => states = states.ConvertAll(s => s.Copy(map));
	}

	public class AudioClip : Object { }

	// Records what plays; there is no sound.
	public class AudioSource : Behaviour
	{
		public static List<string> oneShots = new List<string>();

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1;
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = clip;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => oneShots.Add(clip.name);
	}
}
