using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The message popup: a label with the message and an OK button. showThePopup takes a text key and
/// shows that message in the chosen language; showThePopupByLabel shows a ready text. OK goes
/// through MainMenu.actionToPopup, which acts on GooglePlayRTMScript.popUpTypeIndex and then hides
/// the popup.
/// </summary>
public class PopupScript : MonoBehaviour {
	public static bool isPopShown;

	public UILabel popupLabel;

	// One text a language, in the order of LanguageSelectionScript.languages.
	static Dictionary<string, string[]> popupTexts = new Dictionary<string, string[]> {
		{ "warningText", new string[] { "Warning! Repeating the same move again and again is not allowed.",
				"चेतावनी! एक ही चाल बार-बार दोहराने की अनुमति नहीं है।" } },
		{ "youCantSameMoveAgainText", new string[] { "You can't make the same move again. Try another move.",
				"आप यही चाल फिर से नहीं चल सकते। कोई दूसरी चाल चलें।" } },
		{ "pleaseCheckYourConnectionText", new string[] { "Please check your internet connection.",
				"कृपया अपना इंटरनेट कनेक्शन जाँचें।" } },
		{ "youDontHaveEnoughCoinsText", new string[] { "You don't have enough coins.",
				"आपके पास पर्याप्त सिक्के नहीं हैं।" } },
		{ "signInNeededText", new string[] { "Please sign in with Google Play Games to play online.",
				"ऑनलाइन खेलने के लिए कृपया Google Play Games से साइन इन करें।" } }
	};

	public void showThePopup (string key)
	{
		string[] texts;
		if (popupTexts.TryGetValue (key, out texts)) {
			showThePopupByLabel (texts [LanguageSelectionScript.currentLanguage]);
		} else {
			showThePopupByLabel (key);
		}
	}

	public void showThePopupByLabel (string text)
	{
		popupLabel.text = text;
		gameObject.SetActive (true);
		isPopShown = true;
	}

	public void hideThePopup ()
	{
		gameObject.SetActive (false);
		isPopShown = false;
	}

	public void okButtonClicked ()
	{
		if (SoundController.instance != null) {
			SoundController.instance.playButtonSnd ();
		}
		if (MainMenu.instance != null) {
			MainMenu.instance.actionToPopup ();
		} else {
			hideThePopup ();
		}
	}
}
