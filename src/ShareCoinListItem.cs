/*
 * One row in a coin-sharing list. UpdateContent stores the other user's id, name and request id
 * and styles the buttons by content type. The two button handlers pass those stored values to the
 * ShareCoins script and send an analytics event.
 */
using UnityEngine;

public class ShareCoinListItem : MonoBehaviour {
	
	public GameObject ShareButton;
	public GameObject RequestORDeclineButton;
	public UILabel ListContentLabel;
	
	public UISprite RequestORDeclineButtonSprite;
	
	private int secondButtonType;
	private int otherUserID;
	private string otherUsername;
	private int requestID;
	
	public ShareCoins shareCoinsScript;
	
	public void UpdateContent(string mainText, int userID, string username, int contentType, int reqID)
	{
		ListContentLabel.text = mainText;
		otherUserID = userID;
		otherUsername = username;
		secondButtonType = contentType;
		requestID = reqID;
		
		// Type 0 keeps the default buttons, 1 hides both, and 2 turns the second button into a red
		// decline button; other values change nothing.
		switch (contentType) {
		case 0:
			break;
		case 1: // history
			NGUITools.SetActive(ShareButton,false);
			NGUITools.SetActive(RequestORDeclineButton,false);
			break;
		case 2: // pending
			RequestORDeclineButtonSprite.spriteName = "declineText";
			RequestORDeclineButton.GetComponent<UISprite>().color = new Color(0.71f, 0.08f, 0.08f);
			RequestORDeclineButton.GetComponent<UIButton>().hover = new Color(0.41f, 0.02f, 0.02f);
			break;
		}
		
		
	}
	
	public void ShareButtonAction()
	{
		shareCoinsScript.showSharePopup(otherUsername,otherUserID, requestID);
		Analytics.gua.sendEventHit("Click", "ShareAction", null, -1);
	}
	
	public void RequestORDeclineButtonAction()
	{
		// Type 1 rows have this button hidden, so only types 0 and 2 respond here; any other type
		// does nothing.
		switch (secondButtonType) {
		case 0: // friends
			shareCoinsScript.showRequestPopup(otherUsername,otherUserID, requestID);
			Analytics.gua.sendEventHit("Click", "RequestAction", null, -1);
			break;
		case 2: // pending
			shareCoinsScript.DeclineCoinRequest(requestID,otherUsername);
			Analytics.gua.sendEventHit("Click", "DeclineAction", null, -1);
			break;
		}
		
	}
	
	
}
