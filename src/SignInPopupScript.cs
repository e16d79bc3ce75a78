/*
 * Sign-in popup that slides up from below the screen and offers sign-in or "not now". Awake
 * records the rest position and hides the object. showTheSignInPopup animates in only the first
 * time per instance; later calls skip the popup and go straight to MainMenu.actionToSinglePlayer.
 * Signing in sets GooglePlayRTMScript.isFromSignedPopup before starting the sign-in action, and
 * hiding clears the flag again.
 */
using UnityEngine;

public class SignInPopupScript : MonoBehaviour
{
	public GooglePlayRTMScript gpRTM;
	Vector3 position;
	public bool isOneTimeShowed;
	void Awake ()
	{
		position = new Vector3 (this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);
		// The position is recorded before deactivation, so it is where the scene placed the popup.
		this.gameObject.SetActive (false);
	}

	public void signInButtonClicked ()
	{
		if (!GooglePlayRTMScript.isSigned) {
			GooglePlayRTMScript.isFromSignedPopup = true;
			gpRTM.actionToSignInButton ();
			// Without internet, the popup is hidden right after the sign-in attempt.
			if (!MainMenu.instance.isInternet ()) {
				hideTheSignInPopup ();
			}
			if(SoundController.instance!=null)
			{
				SoundController.instance.playButtonSnd();  
			}
		}
	}

	public void showTheSignInPopup ()
	{
		// isOneTimeShowed is public and never reset in this class, so the slide-in happens at most
		// once unless other code clears it.
		if (!isOneTimeShowed) {
			isOneTimeShowed = true;
			Debug.Log ("=====showTheSignInPopup======");
			this.gameObject.SetActive (true);
			this.gameObject.SetActive (true);
			TweenPosition tween = this.gameObject.GetComponent<TweenPosition> ();
			if (tween == null) {
				tween = this.gameObject.AddComponent<TweenPosition> ();
			}
			tween.ResetToBeginning ();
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
		} else {
			MainMenu.instance.actionToSinglePlayer();
		}
	}

	public void hideTheSignInPopup ()
	{
		TweenPosition tween = this.gameObject.GetComponent<TweenPosition> ();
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
			// The object is deactivated only after the slide-out. isFromSignedPopup is cleared at
			// once, before the tween ends.
			this.gameObject.SetActive (false);

		});
		tween.PlayForward ();
		if(SoundController.instance!=null)
		{
			SoundController.instance.playButtonSnd();  
		}
		GooglePlayRTMScript.isFromSignedPopup = false;
	}

	public void notNowButtonClicked ()
	{
		hideTheSignInPopup ();
		// Single-player mode starts only if the landing page is showing.
		if(MainMenu.instance.obj_LandingPage.activeSelf)
		{
			MainMenu.instance.actionToSinglePlayer();
		}
	}
}
