/*
 * Hides the language panel on start, then after 3 seconds applies any saved language and picks the
 * next screen. The language panel opens when "showAgainLanguage" is missing or "True"; otherwise
 * MainMenu.goFromSplash runs. Neither happens if the connection or invite page is already active.
 * Finally the splash textures are released and unused assets are unloaded.
 */
using UnityEngine;

public class SplashScript : MonoBehaviour {
	public UITexture splashBg;
	public UITexture splashLogo;
	public LanguageSelectionScript languageScript;



	// Use this for initialization
	void Start () {
		
		MainMenu.instance.obj_LanguagePanel.SetActive (false);
		this.Invoke ("hideTheSplash", 3.0f);
	}

	public void hideTheSplash()
	{
		if (PlayerPrefs.HasKey ("languageIndex")) {
			languageScript.selectedIndex = PlayerPrefs.GetInt ("languageIndex");
			languageScript.changeLanguage ();
		}

		if (!MainMenu.instance.obj_ConnectionPage.activeSelf && !MainMenu.instance.obj_InvitePage.activeSelf) {
			if (PlayerPrefs.HasKey ("showAgainLanguage")) {
				// The comparison is exact and case-sensitive: only "True" shows the panel, and any
				// other stored value goes to the menu.
				if (PlayerPrefs.GetString ("showAgainLanguage").Equals ("True")) {
					MainMenu.instance.obj_MenuBg.SetActive (true);
					MainMenu.instance.obj_LanguagePanel.SetActive (true);
					languageScript.show ();
				} else {
					MainMenu.instance.goFromSplash ();
				}
			} else {
				MainMenu.instance.obj_MenuBg.SetActive (true);
				MainMenu.instance.obj_LanguagePanel.SetActive (true);
				languageScript.show ();
			}
		}
		// The texture references are cleared first so UnloadUnusedAssets can free them.
		splashBg.mainTexture=null;
		splashLogo.mainTexture=null;
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
		}
	}
}
