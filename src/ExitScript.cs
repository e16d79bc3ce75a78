/*
 * Slides an exit confirmation panel between its rest position and one screen height below. On
 * confirmation it saves XP and coins to PlayerPrefs, calls the native releaseTheWakeLock method
 * through MainMenu, and quits the application.
 */
using UnityEngine;

public class ExitScript : MonoBehaviour {

	public UILabel exitMsg;

	private Vector3 position;

	/// <summary>
	/// Records the rest position before any tween moves the panel. If the panel starts inactive,
	/// Awake runs on its first activation in showTheExitPopup, which is still before
	/// showWithTheAnimation.
	/// </summary>
	void Awake () {
		
		position=new Vector3(gameObject.transform.localPosition.x,gameObject.transform.localPosition.y
		                     ,gameObject.transform.localPosition.z);
		
	}
	
	public void yesToExitTheGame()
	{
		if(SoundController.instance!=null)
		{
			SoundController.instance.playButtonSnd();
		}

		PlayerPrefs.SetString("xpValue",CONTROLLER.xpValue);
		PlayerPrefs.SetString("coinsValue",CONTROLLER.coinsValue);
		
		// Needs MainMenu.instance and its objNative to be set, unlike the sound call above, which
		// is null-checked.
		MainMenu.instance.objNative.Call("releaseTheWakeLock");
		Application.Quit ();
	}
	
	public void noToExitTheGame()
	{
		if(SoundController.instance!=null)
		{
			SoundController.instance.playButtonSnd();
		}

		hideTheExitPopup ();
	}

	public void showTheExitPopup()
	{
		// Acts only while the panel is inactive. Because hide keeps the panel active until its
		// slide ends, a show during that slide is ignored.
		if(!gameObject.activeSelf)
		{

			gameObject.SetActive(true);
		
			showWithTheAnimation();

		}
	}
	
	public void hideTheExitPopup()
	{
		if(gameObject.activeSelf)
		{
			hideWithTheAnimation();
		}
	}
	
	/// <summary>
	/// Rewinds any existing TweenPosition so one component is reused, and the tween destroys itself
	/// when done.
	/// </summary>
	private void showWithTheAnimation()
	{
		TweenPosition tweenPosition=gameObject.GetComponent<TweenPosition>();

		if(tweenPosition==null)
		{
			tweenPosition=gameObject.AddComponent<TweenPosition>();
		}

		tweenPosition.ResetToBeginning();

		// Starts at y = -Screen.height with the current x, for example y = -1080 on a screen 1080
		// pixels high.
		tweenPosition.from= new Vector3(gameObject.transform.localPosition.x
		                                ,-Screen.height,0);
		tweenPosition.to=position;
		tweenPosition.style=UITweener.Style.Once;
		tweenPosition.method=UITweener.Method.EaseOut;
		tweenPosition.duration=0.5f;
		tweenPosition.delay=0.0f;

		tweenPosition.AddOnFinished(()=>{

			NGUITools.Destroy(tweenPosition);
			tweenPosition=null;

		});
	
		tweenPosition.PlayForward();
	}
	
	private void hideWithTheAnimation()
	{
		TweenPosition tweenPosition=gameObject.GetComponent<TweenPosition>();
		
		if(tweenPosition==null)
		{
			tweenPosition=gameObject.AddComponent<TweenPosition>();
		}
		
		tweenPosition.ResetToBeginning();
		
		tweenPosition.from=position;
		tweenPosition.to= new Vector3(gameObject.transform.localPosition.x
		                              ,-Screen.height,0);
		tweenPosition.style=UITweener.Style.Once;
		tweenPosition.method=UITweener.Method.EaseIn;
		tweenPosition.duration=0.5f;
		tweenPosition.delay=0.0f;

		tweenPosition.AddOnFinished(()=>{

				NGUITools.Destroy(tweenPosition);
				tweenPosition=null;
				// The panel is deactivated only after the slide finishes, which is what lets
				// showTheExitPopup run again.
				gameObject.SetActive(false);
				
		});

		tweenPosition.PlayForward();
	}

}
