/*
 * Fills one friend row with name and XP labels, plus a status text and an availability sprite that
 * are both chosen by a single flag.
 */
using UnityEngine;


public class FriendListItem : MonoBehaviour {

	public UILabel Name;
	public UILabel Xp;
	public UILabel Status;
	public GameObject availableSprite;
	public UISprite selectedBg;

	public FriendListItem()
	{
	}
	
	
	
	public void displayList(string name, string xp, bool statusFlag)
	{
		Name.text = name;
		Xp.text = xp;

		// The sprite's active state mirrors the flag, so later code can read the row's
		// availability from it.
		if (statusFlag) {
			Status.text = "AVAILABLE";
			availableSprite.SetActive(true);
		}else {
			Status.text = "NOT AVAILABLE";
			availableSprite.SetActive(false);
		}
	}

	public void OnClick ()
	{
		if (availableSprite.activeSelf) {
		}

	}


}
