// Stand-in for Unity's animation, sound, light, rendering, particle and navigation components: they
// keep their state (which clip plays, what sound is on, what is shown) and nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum QueueMode { CompleteOthers, PlayNow }

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public float speed = 1;
		internal AnimationClip clip;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public WrapMode wrapMode;

		internal override void OnCopied()
		{
			Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> s in states) copy[s.Key] = new AnimationState { speed = s.Value.speed, clip = s.Value.clip };
			states = copy;
		}

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }
		public AnimationClip GetClip(string name) { return states.TryGetValue(name, out AnimationState s) ? s.clip : null; }
		public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : null; } }
		public string Playing { get { return playing; } }
		public bool IsPlaying(string name) { return playing == name; }
		public bool Play(string name)
		{
			if (!states.ContainsKey(name)) return false;
			playing = name;
			return true;
		}
		/// <summary>
		/// Unity fades in over fadeLength; here fadeLength is ignored and the clip switches at
		/// once, as CrossFadeQueued also does where Unity would queue it.
		/// </summary>
		public void CrossFade(string name, float fadeLength = 0.3f) { Play(name); }
		public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode queue)
		{
			Play(name);
			return this[name];
		}
		public void Stop() { playing = null; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		internal override void OnCopied() { material = new Material { mainTextureOffset = material.mainTextureOffset }; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		public int emitted { get; private set; }
		public void Emit() { emitted++; }
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? destination;

		/// <summary>
		/// Always returns true, and Update then slides the object straight at the target, whereas
		/// Unity plans a path over the navigation mesh and can fail.
		/// </summary>
		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}
		public float remainingDistance { get { return destination.HasValue ? Vector3.Distance(transform.position, destination.Value) : 0; } }

		void Update()
		{
			if (destination.HasValue)
				{ Vector3 way = destination.Value - transform.position; transform.position += way.magnitude <= speed * Time.deltaTime ? way : way.normalized * speed * Time.deltaTime; }
		}
	}
}
