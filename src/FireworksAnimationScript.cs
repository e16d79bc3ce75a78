using UnityEngine;

/// <summary>
/// The fireworks over the result page when the player wins; they have a camera of their own, so
/// hiding that camera (and the bursts) takes them off the screen.
/// </summary>
public class FireworksAnimationScript : MonoBehaviour {
	public GameObject fireworksCamera;
	public GameObject fireworks;

	void Awake () {
		hideCamera ();
	}

	public void showWinningAnimation ()
	{
		fireworksCamera.SetActive (true);
		fireworks.SetActive (true);
	}

	public void hideCamera ()
	{
		fireworks.SetActive (false);
		fireworksCamera.SetActive (false);
	}
}
