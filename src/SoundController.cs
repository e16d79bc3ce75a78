using UnityEngine;

/// <summary>
/// Music and sound effects. The settings page keeps its choices in PlayerPrefs as text
/// ("musicOn"/"musicOff", "effectOn"/"effectOff", "vibrationOn" hold "true"/"false"; "bgmVolume" and
/// "effectVolume" hold the level as float text); they are read back here at start. There is no
/// audio device, so what plays is kept as state: the soundtrack and its live volume, the last
/// effect (cleared when a win sound is stopped) and the live effects volume.
/// </summary>
public class SoundController : MonoBehaviour {
	public static SoundController instance;

	public static float bgmVolume = 1f;
	public static float effectVolume = 1f;
	public static bool isVibration = true;

	// Effect clip indices, as the boards and result page pass them to PlaySound.
	public const int BUTTON_SOUND = 0;
	public const int GOAT_MOVE = 2;
	public const int TIGER_MOVE = 3;
	public const int WIN_SOUND = 6;
	public const int WIN_SOUND2 = 9;

	const int MENU_SOUNDTRACK = 1;

	public int currentSoundtrack = -1;
	public float musicVolume;
	public int lastEffect = -1;
	public float soundEffectsVolume;
	public int noofEffectsPlayed;

	/// <summary>
	/// Whether the settings page left this switch on; on until it is first saved.
	/// </summary>
	bool isOn (string key) {
		return !PlayerPrefs.HasKey (key) || bool.Parse (PlayerPrefs.GetString (key));
	}

	/// <summary>
	/// The saved level; the full level until the slider is first moved.
	/// </summary>
	float savedVolume (string key) {
		return float.Parse (PlayerPrefs.GetString (key, "" + 1f));
	}

	void Awake () {
		instance = this;

		float musicLevel = savedVolume ("bgmVolume"), effectLevel = savedVolume ("effectVolume");
		bool musicOn = isOn ("musicOn");
		bgmVolume = musicOn ? musicLevel : 0f;
		effectVolume = isOn ("effectOn") ? effectLevel : 0f;
		isVibration = isOn ("vibrationOn");

		setEffectsVolume ();
		if (musicOn) {
			SetGameSoundtrack (MENU_SOUNDTRACK);
		} else {
			stopTheMusic ();
		}
	}

	public void SetGameSoundtrack (int index)
	{
		currentSoundtrack = index;
		setBGVolume ();
	}

	public void stopTheMusic ()
	{
		currentSoundtrack = -1;
		musicVolume = 0f;
	}

	public void setBGVolume ()
	{
		if (currentSoundtrack != -1) {
			musicVolume = bgmVolume;
		}
	}

	public void setEffectsVolume ()
	{
		soundEffectsVolume = effectVolume;
	}

	public void PlaySound (int index)
	{
		// A muted effect is not heard, so nothing is played.
		if (soundEffectsVolume <= 0f) {
			return;
		}
		lastEffect = index;
		noofEffectsPlayed++;
	}

	public void playButtonSnd ()
	{
		PlaySound (BUTTON_SOUND);
	}

	public void stopWinSound ()
	{
		if (lastEffect == WIN_SOUND || lastEffect == WIN_SOUND2) {
			lastEffect = -1;
		}
	}
}
