// Stand-in for the Unity engine's built-in components (Camera, SpriteRenderer, BoxCollider, Animator,
// AudioSource): they keep their state and print what a player would hear; nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Orthographic, size 5, at (0,0,-10) unless its object moves.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		internal override void onAdded() { transform.position = new Vector3(0, 0, -10); }

		private float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		/// <summary>Screen pixels, origin bottom-left; z is the distance from the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / halfWidth + 1) / 2 * Screen.width, ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
		}
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>Added to an object with a sprite, it takes the sprite's size.</summary>
		internal override void onAdded()
		{
			SpriteRenderer sr = gameObject.GetComponent<SpriteRenderer>();
			if (sr != null && sr.sprite != null) size = sr.sprite.bounds.size;
		}
	}

	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

	public struct AnimationInfo
	{
		public AnimationClip clip;
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public AnimatorUpdateMode updateMode;
		public readonly List<string> triggers = new List<string>();

		public void SetTrigger(string name) { triggers.Add(name); }

		/// <summary>One clip state, the controller's clip, while a controller is set.</summary>
		public AnimationInfo[] GetCurrentAnimationClipState(int layerIndex)
		{
			return runtimeAnimatorController == null ? new AnimationInfo[0] : new[] { new AnimationInfo { clip = runtimeAnimatorController.clip } };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			isPlaying = true;
			UnityPlayer.print("[audio] " + (loop ? "loop " : "play ") + clip.name + " volume " + volume.ToString("0.##"));
		}

		public void Stop()
		{
			if (isPlaying && clip != null) UnityPlayer.print("[audio] stop " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			if (oneShot != null) UnityPlayer.print("[audio] play " + oneShot.name + " volume " + (volume * volumeScale).ToString("0.##"));
		}
	}
}
