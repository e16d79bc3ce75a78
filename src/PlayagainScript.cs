/*
 * A slide-in play-again popup with a 60-second countdown. showThePlayagainPopup stops the win
 * sound, hides the fireworks camera, resets the timer, activates the object and tweens it up from
 * below the screen to the rest position recorded in Awake. Update then counts down and, when the
 * whole-second part reaches zero, answers No automatically. Yes and No both hide the game's
 * play-again option and send a "PM:" status code through GooglePlayRTMScript. Yes then sets
 * yesCanRestart and restarts, while No leaves the room and slides the popup out, deactivating it
 * once the tween ends.
 */
using UnityEngine;

public class PlayagainScript : MonoBehaviour
{
	Vector3 position;
	public UILabel timerLabel;
	bool isShown;
	float timeLeft;
	void Awake ()
	{
		// Recorded before any tween moves the object, so both tweens use it as the on-screen
		// position.
		position = new Vector3 (this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);
	}

	void Update ()
	{
		if (this.gameObject.activeSelf && isShown) {
			timeLeft -= Time.deltaTime;
			timerLabel.text = "" + (int)timeLeft;
			// The cast truncates, so the countdown ends as soon as timeLeft drops below 1, e.g.
			// 0.98 becomes 0. Clearing isShown first makes this fire only once.
			if ((int)timeLeft == 0) {
				isShown=false;
				actionToNoButton();
			}
		}
	}

	public void showThePlayagainPopup ()
	{
		// Calling this while the popup is already visible does nothing, so the running timer is
		// not reset.
		if (!this.gameObject.activeSelf) {
			SoundController.instance.stopWinSound ();
			MainMenu.instance.objGoatsAndTiger.winningFireWorkAnimScript.hideCamera ();
			timeLeft = 60f;
			timerLabel.text = "" + timeLeft;
			this.gameObject.SetActive (true);
			isShown=true;
			showWithTheAnimation ();
		}
	}

	
	public void hideThePlayagainPopup ()
	{
		if (this.gameObject.activeSelf) {
			isShown=false;
			hideWithTheAnimation ();
		}
	}

	public void actionToYesButton ()
	{
		MainMenu.instance.objGoatsAndTiger.hideThePlayAgainOption();
		int code=9;
		string dataStatus="PM:"+code;
		GooglePlayRTMScript.sendTheData (dataStatus);
		MainMenu.instance.objGoatsAndTiger.yesCanRestart = 3;
		MainMenu.instance.objGoatsAndTiger.restartTheGame();
	}

	
	public void actionToNoButton ()
	{
		MainMenu.instance.objGoatsAndTiger.hideThePlayAgainOption();
		int code=10;
		string dataStatus="PM:"+code;
		GooglePlayRTMScript.sendTheData (dataStatus);
		GooglePlayRTMScript.leaveTheRoom ();
		hideWithTheAnimation ();
	}

	#region TWEEN_ANIMATION

	/// <summary>
	/// Reuses or adds a TweenPosition starting at y = -Screen.height, just below the screen. The
	/// finished callback destroys it, so the next show or hide starts with a fresh tween.
	/// </summary>
	void showWithTheAnimation ()
	{
		TweenPosition tween = this.gameObject.GetComponent<TweenPosition> ();
		if (tween == null) {
			tween = this.gameObject.AddComponent<TweenPosition> ();
		}
		tween.ResetToBeginning ();
		tween.from = new Vector3 (this.gameObject.transform.localPosition.x, -Screen.height, 0);
		tween.to = position;
		tween.style = UITweener.Style.Once;
		tween.method = UITweener.Method.EaseOut;
		tween.duration = 0.5f;
		tween.delay = 0;
		tween.AddOnFinished (delegate() {
			NGUITools.Destroy (tween);
			tween = null;
		});
		tween.PlayForward ();
	}

	void hideWithTheAnimation ()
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
		tween.duration = 0.5f;
		tween.delay = 0;
		tween.AddOnFinished (delegate() {
			NGUITools.Destroy (tween);
			tween = null;
			// Deactivation waits for the slide-out to finish, so the popup stays visible while it
			// moves.
			this.gameObject.SetActive (false);
		});
		tween.PlayForward ();
	}
	#endregion
}
