/*
 * Sign-in prompt for power-ups. It slides in like the other popups but shows on every call, with
 * no one-time flag and without touching isFromSignedPopup. Yes starts sign-in, and when there is
 * no internet it closes the popup through noButtonClicked. No slides the popup down over 0.3 s and
 * deactivates it when the tween ends. PowerupPanelScript.EnablePowerUp opens this popup when the
 * player is not signed in.
 */
using UnityEngine;

public class SignInPowerupsPopupScript : MonoBehaviour
{
	public GooglePlayRTMScript gpRTM;
	Vector3 position;
	void Awake ()
	{
		position = new Vector3 (this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);
		this.gameObject.SetActive (false);
	}

	public void yesButtonClicked ()
	{
		if (!GooglePlayRTMScript.isSigned) {		
			gpRTM.actionToSignInButton ();
			if (!MainMenu.instance.isInternet ()) {
				noButtonClicked ();
			}
			if(SoundController.instance!=null)
			{
				SoundController.instance.playButtonSnd();  
			}
		}
	}

	public void showTheSignInPopup ()
	{
		Debug.Log ("=====showTheSignInPopup======");
		this.gameObject.SetActive (true);
		this.gameObject.SetActive (true);
		TweenPosition tween = this.gameObject.GetComponent<TweenPosition> ();
		if (tween == null) {
			tween = this.gameObject.AddComponent<TweenPosition> ();
		}
		tween.ResetToBeginning ();
		// The popup starts just below the screen at its current x and eases out to the recorded
		// position.
		tween.from = new Vector3 (this.gameObject.transform.localPosition.x, -Screen.height, 0);
		tween.to = position;
		tween.style = UITweener.Style.Once;
		tween.method = UITweener.Method.EaseOut;
		tween.duration = 0.4f;
		tween.delay = 0;
		tween.AddOnFinished (delegate() {
			NGUITools.Destroy (tween);
			tween = null;
		});
		tween.PlayForward ();
	}

	public void noButtonClicked ()
	{	TweenPosition tween = this.gameObject.GetComponent<TweenPosition> ();
		if (tween == null) {
			tween = this.gameObject.AddComponent<TweenPosition> ();
		}
		tween.ResetToBeginning ();
		tween.from = position;
		tween.to = new Vector3 (this.gameObject.transform.localPosition.x, -Screen.height, 0);
		tween.style = UITweener.Style.Once;
		tween.method = UITweener.Method.EaseIn;
		tween.duration = 0.3f;
		tween.delay = 0;
		tween.AddOnFinished (delegate() {
			NGUITools.Destroy (tween);
			tween = null;
			this.gameObject.SetActive (false);
		});
		tween.PlayForward ();
		if(SoundController.instance!=null)
		{
			SoundController.instance.playButtonSnd();  
		}
	}
}
