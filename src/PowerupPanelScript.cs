/*
 * Sets MODECONSTANTS.isPowerUpPlay from a pair of On/Off toggles and opens the power-up popup.
 * Start copies the On toggle's initial value. The popup and both toggle handlers do nothing while
 * MainMenu's "challenging, please wait" object is active. Enabling without Google Play sign-in
 * flips the toggles back to Off and opens the sign-in popup instead of setting the flag.
 * showWithAnimations plays staggered scale-in tweens on the buttons.
 */
using UnityEngine;

public class PowerupPanelScript : MonoBehaviour {
	public GameObject PowerupPopupObject;
	public UIToggle ToggleButtonOn;
	public UIToggle ToggleButtonOff;
	public GameObject[] objButtons;
	// Use this for initialization
	void Start () {
		
		MODECONSTANTS.isPowerUpPlay = ToggleButtonOn.value;
		
	}
	
	public void showPowerupPopup()
	{
		if (!MainMenu.instance.isInChallengingPlsWait.gameObject.activeSelf) {
			PowerupPopupObject.SetActive (true);
		}
	}
	
	public void hidePowerupPopup()
	{
		PowerupPopupObject.SetActive(false);
	}
	
	public void EnablePowerUp()
	{
		if (!MainMenu.instance.isInChallengingPlsWait.gameObject.activeSelf) {
			if (!GooglePlayRTMScript.isSigned) {
				// When not signed in, isPowerUpPlay is left at its previous value; only the
				// toggles are forced to Off.
				ToggleButtonOn.value = false;
				ToggleButtonOff.value = true;
				MainMenu.instance.googlePlayScript.signinPowerupsPopupScript.showTheSignInPopup ();
			} else {
				MODECONSTANTS.isPowerUpPlay = true;
			}
			
			if(SoundController.instance!=null)
			{
				SoundController.instance.playButtonSnd();  
			}
		}
	}
	
	
	public void DisablePowerUp()
	{
		if (!MainMenu.instance.isInChallengingPlsWait.gameObject.activeSelf) {
			MODECONSTANTS.isPowerUpPlay = false;
			if(SoundController.instance!=null)
			{
				SoundController.instance.playButtonSnd();  
			}
		}
	}
	public void showWithAnimations()
	{
		for (byte i=0; i<objButtons.Length; i++) {
			objButtons [i].transform.localScale = MainMenu.instance.animScript.fromScale;
			// Each button starts 0.15 s after the one before it, so button i begins at i*0.15 s
			// and runs for 0.5 s.
			MainMenu.instance.animScript.playTheAnimationByScale (objButtons [i].gameObject, MainMenu.instance.animScript.fromScale, MainMenu.instance.animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, i * 0.15f);
		}
		// reset then forces every button active at toScale. With five buttons the last tween ends
		// at 0.6 + 0.5 = 1.1 s, before this call.
		this.Invoke ("reset", 1.2f);
	}
	void reset()
	{
		for (byte i=0; i<objButtons.Length; i++) {
			objButtons [i].gameObject.SetActive (true);
			objButtons [i].transform.localScale = MainMenu.instance.animScript.toScale;
		}
	}
}
