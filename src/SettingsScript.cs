/*
 * Restores the music, effects, vibration and language choices from PlayerPrefs into the screen's
 * toggles and sliders. It also pushes them into SoundController's static fields, and each later
 * handler saves its change back. Every value is stored as a string: flags as "true"/"false" read
 * back with bool.Parse, and volumes as float text. Turning a channel off sets its live volume to 0
 * but keeps the saved volume key, so the slider still shows the last level. Each handler also logs
 * a click through Analytics.gua.
 */
using UnityEngine;

public class SettingsScript : MonoBehaviour {
	public UILabel musicSliderLabel;
	public UILabel soundsSliderLabel;
	public UISlider musicSlider;
	public UISlider soundsSlider;

	public UIToggle musicToggleOn;
	public UIToggle musicToggleOff;

	public UIToggle effectToggleOn;
	public UIToggle effectToggleOff;

	public UIToggle vibrationToggleOn;
	public UIToggle vibrationToggleOff;

	public UIToggle[] languageToggles;


	public GameObject objMusicToggle;
	public GameObject objEffectsToggle;
	public GameObject objVibrationToggle;

	// Use this for initialization
	void Start () {

		if(PlayerPrefs.HasKey("languageIndex"))
		{
			int languageIndex = PlayerPrefs.GetInt("languageIndex");
			// The saved index must lie within languageToggles; no bounds check is made.
			languageToggles[languageIndex].value=true;
		}

		if (PlayerPrefs.HasKey ("musicOn")) {
			musicToggleOn.value = bool.Parse(PlayerPrefs.GetString ("musicOn"));
			// "musicOff" is read whenever "musicOn" exists. onTheMusic and offTheMusic always
			// write both keys together.
			musicToggleOff.value = bool.Parse(PlayerPrefs.GetString ("musicOff"));
			if(musicToggleOff.value)
			{
				SoundController.instance.stopTheMusic();
			}
		}
		if (PlayerPrefs.HasKey ("bgmVolume")) {
			// The saved level is applied only while music is on. Otherwise bgmVolume keeps its
			// current value.
			if (musicToggleOn.value) {
				SoundController.bgmVolume = float.Parse (PlayerPrefs.GetString ("bgmVolume"));
			}
		}
		if (musicToggleOn.value) {
			musicSlider.value = SoundController.bgmVolume;
		} else {
			// A level never saved is the full level the music starts at.
			musicSlider.value =float.Parse(PlayerPrefs.GetString("bgmVolume", "" + 1f));
		}
		// The label shows a truncated percentage, e.g. 0.756 becomes 75.
		int musicValue = (int)(musicSlider.value * 100);
		musicSliderLabel.text = "" + musicValue;
		SoundController.instance.setBGVolume ();

		if (PlayerPrefs.HasKey ("effectOn")) {
			effectToggleOn.value = bool.Parse(PlayerPrefs.GetString("effectOn"));
			effectToggleOff.value = bool.Parse(PlayerPrefs.GetString("effectOff"));
		}
		if (PlayerPrefs.HasKey ("effectVolume")) {
			// As with music, the saved effects level reaches SoundController only when effects are
			// on.
			if (effectToggleOn.value) {
				SoundController.effectVolume = float.Parse (PlayerPrefs.GetString ("effectVolume"));
			} 
		}

		if (effectToggleOn.value) {
			soundsSlider.value = SoundController.effectVolume;
		} else {
			soundsSlider.value =float.Parse(PlayerPrefs.GetString("effectVolume", "" + 1f));
		}

		int soundValue = (int)(soundsSlider.value * 100);
		soundsSliderLabel.text = "" + soundValue;

		if (PlayerPrefs.HasKey ("vibrationOn")) {
			// If the key is missing, vibration stays at SoundController's existing value.
			SoundController.isVibration = bool.Parse(PlayerPrefs.GetString("vibrationOn"));
		}
		Debug.Log ("SoundController.isVibration======" + SoundController.isVibration);
		// Both toggles are set explicitly, so the On/Off pair always mirrors the flag.
		if(SoundController.isVibration)
		{
			vibrationToggleOn.value=true;
			vibrationToggleOff.value=false;
		}
		else
		{
			vibrationToggleOn.value=false;
			vibrationToggleOff.value=true;
		}
	}

	public void onTheMusic()
	{
		if(SoundController.instance!=null)
		{
			SoundController.instance.playButtonSnd();  
		}
		// The level comes from the slider, so switching on restores the slider's last position.
		SoundController.bgmVolume = musicSlider.value;
		SoundController.instance.SetGameSoundtrack (1);
		PlayerPrefs.SetString ("musicOn", "true");
		PlayerPrefs.SetString ("musicOff", "false");
		PlayerPrefs.SetString ("bgmVolume", "" + SoundController.bgmVolume);
		Analytics.gua.sendEventHit ("Click", "MusicOnOff");
	}

	public void offTheMusic()
	{
		if(SoundController.instance!=null)
		{
			SoundController.instance.playButtonSnd();  
		}
		// Only the live volume is zeroed; the saved bgmVolume key is left as it was.
		SoundController.bgmVolume = 0f;
		SoundController.instance.stopTheMusic ();
		PlayerPrefs.SetString ("musicOn", "false");
		PlayerPrefs.SetString ("musicOff", "true");
		Analytics.gua.sendEventHit ("Click", "MusicOnOff");
	}

	public void onTheEffectSound()
	{
		SoundController.effectVolume = soundsSlider.value;
		SoundController.instance.setEffectsVolume ();
		PlayerPrefs.SetString ("effectOn", "true");
		PlayerPrefs.SetString ("effectOff", "false");
		PlayerPrefs.SetString ("effectVolume","" + SoundController.effectVolume);
		if(SoundController.instance!=null)
		{
			SoundController.instance.playButtonSnd();  
		}

		Analytics.gua.sendEventHit ("Click", "EffectsOnOff");
	}

	public void offTheEffectSound()
	{
		SoundController.effectVolume = 0f;
		SoundController.instance.setEffectsVolume ();
		PlayerPrefs.SetString ("effectOn", "false");
		PlayerPrefs.SetString ("effectOff", "true");
		if(SoundController.instance!=null)
		{
			SoundController.instance.playButtonSnd();  
		}

		Analytics.gua.sendEventHit ("Click", "EffectsOnOff");
	}

	public void onTheVibration()
	{
		SoundController.isVibration = true;
		PlayerPrefs.SetString ("vibrationOn", "true");
		if(SoundController.instance!=null)
		{
			SoundController.instance.playButtonSnd();  
		}
		Analytics.gua.sendEventHit ("Click", "VibrationsOnOff");
	}

	public void offTheVibration()
	{
		SoundController.isVibration = false;
		PlayerPrefs.SetString ("vibrationOn", "false");
		if(SoundController.instance!=null)
		{
			SoundController.instance.playButtonSnd();  
		}
		Analytics.gua.sendEventHit ("Click", "VibrationsOnOff");
	}

	public void musicSliderValueChanged()
	{
		int musicValue = (int)(musicSlider.value * 100);
		musicSliderLabel.text = "" + musicValue;
		// The level is applied and saved even while music is toggled off.
		SoundController.bgmVolume = musicSlider.value;
		SoundController.instance.setBGVolume ();
		PlayerPrefs.SetString ("bgmVolume", "" + SoundController.bgmVolume);
		Analytics.gua.sendEventHit ("Click", "MusicSlider");
	}

	public void soundsSliderValueChanged()
	{
		int soundValue = (int)(soundsSlider.value * 100);
		soundsSliderLabel.text = "" + soundValue;
		// The toggle is refreshed from the saved key first. When effects are off, the live volume
		// stays at 0 and only the saved level changes.
		if (PlayerPrefs.HasKey ("effectOn")) {
			effectToggleOn.value = bool.Parse(PlayerPrefs.GetString("effectOn"));
		}
		if (effectToggleOn.value) {
			SoundController.effectVolume = soundsSlider.value;
			SoundController.instance.setEffectsVolume ();
		}

		// The level is saved even while effects are off, so switching on or restarting picks it
		// up.
		PlayerPrefs.SetString ("effectVolume",   "" + soundsSlider.value);
		PlayerPrefs.SetString ("effectVolume",   "" + soundsSlider.value);
		Analytics.gua.sendEventHit ("Click", "EffectsSlider");
	}

	public void soundTapclicked()
	{
		Analytics.gua.sendEventHit ("Click", "Sound");
	}
	
	public void languageTapclicked()
	{
		Analytics.gua.sendEventHit ("Click", "Language");
	}

}
