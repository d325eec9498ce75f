using UnityEngine;

/// <summary>
/// The one audio object, kept across scenes: background music by resource path, one-shot sound
/// effects, and the BGM and SE volumes (0 to 100) kept in PlayerPrefs.
/// </summary>
public class AudioFactory : MonoBehaviour {

	public const string BUBBLE_POP = "Audio/bubble_pop";
	public const string BUTTON_CLICK = "Audio/button_click";
	public const string INSTANT_POP = "Audio/instant_pop";

	private const string BGM_VOLUME = "bgm_volume";
	private const string SE_VOLUME = "se_volume";

	private static AudioFactory instance;

	private AudioSource bgmSource;
	private AudioSource seSource;

	/// <summary>
	/// Creates the "AudioFactory" object on first use; it is not destroyed by scene loads.
	/// </summary>
	public static AudioFactory GetInstance() {
		if (instance == null) {
			GameObject go = new GameObject("AudioFactory");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<AudioFactory>();
		}
		return instance;
	}

	void Awake () {
		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.loop = true;
		seSource = gameObject.AddComponent<AudioSource>();
	}

	public void playBGM(string path) {
		bgmSource.clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		bgmSource.volume = getBGMVolume() / 100f;
		bgmSource.Play();
	}

	public void stopBGM() {
		bgmSource.Stop();
	}

	public void playClipChosenNoLoop(string path) {
		seSource.PlayOneShot(Resources.Load(path, typeof(AudioClip)) as AudioClip, getSEVolume() / 100f);
	}

	public void playButtonPress(string path) {
		playClipChosenNoLoop(path);
	}

	public int getBGMVolume() {
		return PlayerPrefs.GetInt(BGM_VOLUME, 100);
	}

	/// <summary>
	/// Applied at once to the music that is playing.
	/// </summary>
	public void setBGMVolume(int volume) {
		PlayerPrefs.SetInt(BGM_VOLUME, volume);
		bgmSource.volume = volume / 100f;
	}

	public int getSEVolume() {
		return PlayerPrefs.GetInt(SE_VOLUME, 100);
	}

	public void setSEVolume(int volume) {
		PlayerPrefs.SetInt(SE_VOLUME, volume);
	}
}
