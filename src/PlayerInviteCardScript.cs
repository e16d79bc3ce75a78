/*
 * Fills an invite card from static challenge fields, which must be set before
 * showTheChallengedBoardOnly is called. It sets the board name and image sprites, loads the
 * opponent texture from Resources, switches the power-up box and its label, and shows the friend
 * name.
 */
using UnityEngine;

public class PlayerInviteCardScript : MonoBehaviour {
	public UITexture inviterImage;
	public UILabel nameLabel;
	public UISprite boardNameSprite;
	public UISprite boardImageSprite;
	public GameObject objPowerUpBox;
	public UILabel powerupOnOff;
	public static byte challengedBoardIndex;
	public static string challengedRoomName;
	public static string challengedFriendName;
	public static bool isPowerPlay;

	public void showTheChallengedBoardOnly() 
	{
		// Text sprite names are one-based, while image sprite names and the resource path are
		// zero-based. For example, index 2 gives "board3Text" and "board2".
		boardNameSprite.spriteName = "board" + (challengedBoardIndex + 1).ToString() + "Text";
		boardImageSprite.spriteName = "board"+ challengedBoardIndex;
		CONTROLLER.opponentImage = Resources.Load ("MainMenu/board" + challengedBoardIndex) as Texture2D;

		if (isPowerPlay) {
			objPowerUpBox.SetActive (true);
			powerupOnOff.text = "SPECIAL POWERS ON";
		} else {
			objPowerUpBox.SetActive (false);
			powerupOnOff.text = "SPECIAL POWERS OFF";
		}
		nameLabel.text = challengedFriendName;
	}
}
