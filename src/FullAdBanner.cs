using UnityEngine;

/// <summary>
/// The full-screen house ad. ShowMe puts bannerHolderGO over the screen, HideMe (its close button,
/// or Escape through MainMenu/GoatsAndTigers) takes it away; a tap on the banner opens the ad's app
/// link (CONTROLLER.fullAdAppURL, else the developer's store page) and closes it.
/// </summary>
public class FullAdBanner : MonoBehaviour {
	public static FullAdBanner instance;

	public GameObject bannerHolderGO;

	void Awake () {
		instance = this;
		bannerHolderGO.SetActive (false);
	}

	public void ShowMe ()
	{
		bannerHolderGO.SetActive (true);
	}

	public void HideMe ()
	{
		bannerHolderGO.SetActive (false);
	}

	public void bannerClicked ()
	{
		if (!string.IsNullOrEmpty (CONTROLLER.fullAdAppURL)) {
			Application.OpenURL (CONTROLLER.fullAdAppURL);
		} else {
			Application.OpenURL (CONTROLLER.defaultBannerAdLink);
		}
		HideMe ();
	}
}
