using UnityEngine;

/// <summary>
/// The language panel shown after the splash on the first start. A language button (its tag is the
/// language's index) chooses it: the language is applied, saved under "languageIndex" together with
/// the "show this again" choice ("showAgainLanguage", "True"/"False"), and the landing page follows.
/// </summary>
public class LanguageSelectionScript : MonoBehaviour {
	public static string[] languages = { "ENGLISH", "HINDI" };
	public static int currentLanguage = 0;

	public int selectedIndex;
	public UILabel selectedLanguageLabel;
	public UIToggle showAgainToggle;

	public void show ()
	{
		selectedIndex = currentLanguage;
		selectedLanguageLabel.text = languages [selectedIndex];
		if (PlayerPrefs.HasKey ("showAgainLanguage")) {
			showAgainToggle.value = PlayerPrefs.GetString ("showAgainLanguage").Equals ("True");
		}
	}

	public void changeLanguage ()
	{
		currentLanguage = selectedIndex;
		selectedLanguageLabel.text = languages [selectedIndex];
	}

	public void languageButtonClicked ()
	{
		if (SoundController.instance != null) {
			SoundController.instance.playButtonSnd ();
		}
		selectedIndex = int.Parse (UICamera.selectedObject.tag);
		changeLanguage ();
		PlayerPrefs.SetInt ("languageIndex", selectedIndex);
		PlayerPrefs.SetString ("showAgainLanguage", "" + showAgainToggle.value);

		MainMenu.instance.obj_LanguagePanel.SetActive (false);
		MainMenu.instance.goFromSplash ();
	}
}
