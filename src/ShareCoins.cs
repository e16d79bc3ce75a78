/*
 * Runs the share-coins page against the game server. ShowMe loads one list answer that holds the
 * coins, friends, history and pending requests, and the tabs only redraw rows from that saved
 * answer. Each action (share, ask, decline) goes through postTheAction, which posts the action
 * with the server user id and on success hands the answer to a callback; each successful action
 * then loads the list again. Sharing and asking share one amount popup, and isSharePopup chooses
 * which post its OK button makes. Coins from the server replace the local count and are saved.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// The share-coins page: lists the player's friends, coin history and the coin requests waiting
/// for the player (from the game server), and lets the player share coins with a friend, ask a
/// friend for coins, or decline a request.
/// </summary>
public class ShareCoins : MonoBehaviour {

	/// <summary>
	/// The landing page badge with the number of pending requests, set on each list load.
	/// </summary>
	public GameObject LandingPageNotificationHolder;
	public UILabel LandingPageNotificationLabel;

	public GameObject sharePageBackButton;
	public UILabel coinsLabel;

	/// <summary>
	/// Rows are spawned from ShareCoinListItemPrefab under this grid and kept in listItems so they
	/// can be destroyed.
	/// </summary>
	public UIGrid listGrid;
	public GameObject ShareCoinListItemPrefab;
	public UILabel noItemsLabel;

	public GameObject amountPopup;
	public UILabel amountPopupTitleLabel;
	public UIInput amountInput;

	/// <summary>
	/// The shown list, same codes as ShareCoinListItem: 0 friends, 1 history, 2 pending.
	/// </summary>
	int currentTab;
	/// <summary>
	/// The last successful list answer. It is null until the first load, and showTheList draws
	/// nothing while it is.
	/// </summary>
	JSONNode lastList;
	List<GameObject> listItems = new List<GameObject>();

	/// <summary>
	/// Chooses which post the amount popup's OK makes: true shares coins, false asks for them.
	/// </summary>
	bool isSharePopup;
	int popupUserID;
	string popupUsername;
	/// <summary>
	/// The pending request a share answers; 0 when the share answers no request.
	/// </summary>
	int popupRequestID;

	/// <summary>
	/// The page opens on the friends tab with no rows and the locally known coins until the list
	/// answer arrives.
	/// </summary>
	public void ShowMe()
	{
		sharePageBackButton.SetActive (false);
		amountPopup.SetActive (false);
		currentTab = 0;
		clearTheList ();
		coinsLabel.text = CONTROLLER.coinsValue;
		StartCoroutine (loadTheList ());
	}

	/// <summary>
	/// Back closes the amount popup first; a second back returns to the landing page.
	/// </summary>
	public void BackButtonAction()
	{
		if (amountPopup.activeSelf) 
		{
			hideTheAmountPopup ();
			return;
		}
		clearTheList ();
		MainMenu.instance.showTheLandingPage ();
	}

	// Tab buttons: the button's tag is the list code (0 friends, 1 history, 2 pending).
	public void actionToTabButtons()
	{
		if (SoundController.instance != null) 
		{
			SoundController.instance.playButtonSnd ();
		}
		// The tag must parse as 0, 1 or 2. The list is redrawn from lastList without a new
		// request.
		currentTab = int.Parse (UICamera.selectedObject.tag);
		showTheList ();
	}

	/// <summary>
	/// Having no yield, this method runs as soon as it is called: it fills the form and returns the
	/// iterator from postTheAction, whose body runs only when StartCoroutine moves it. The other
	/// post methods here work the same way.
	/// </summary>
	IEnumerator loadTheList()
	{
		WWWForm requestForm = new WWWForm();
		requestForm.AddField("coins", CONTROLLER.coinsValue);
		return postTheAction (requestForm, "ShareCoinsList", (JSONNode list) => {
			lastList = list;
			setTheCoins (lastList["coins"]);

			// The badge shows only for a count above 0, but its label is always updated.
			int pendingCount = lastList["pending"].Count;
			LandingPageNotificationHolder.SetActive (pendingCount > 0);
			LandingPageNotificationLabel.text = pendingCount.ToString ();

			showTheList ();

			// Coins received from friends since the last load are announced with a popup; 0 shows
			// nothing.
			long received = lastList["received"].AsInt;
			if (received > 0) 
			{
				MainMenu.instance.obj_PopupScript.showThePopupByLabel ("You received " + received + " coins from your friends!");
			}
		});
	}

	/// <summary>
	/// Posts an action for this user to the game server; on status "1" hands its answer on, else
	/// shows why it failed.
	/// </summary>
	IEnumerator postTheAction(WWWForm requestForm, string action, System.Action<JSONNode> onDone)
	{
		// Every post carries its action name and the user id on top of the caller's fields.
		requestForm.AddField("action", action);
		requestForm.AddField("userid", CONTROLLER.solviraUserID);

		WWW _download = new WWW(CONTROLLER.PHPBaseURL, requestForm);
		yield return _download;

		// On a network error the callback never runs, so the list and coins stay as they were.
		if (!string.IsNullOrEmpty(_download.error))
		{
			MainMenu.instance.obj_PopupScript.showThePopup ("pleaseCheckYourConnectionText");
			yield break;
		}
		// The answer is nested under the action's name, as in
		// {"ShareCoinsSend":{"status":"1","coins":...}}. Any status but "1" shows the server's
		// message.
		JSONNode _node = JSON.Parse(_download.text)[action];
		string status = _node["status"];
		if (status.Equals("1"))
		{
			onDone (_node);
		}
		else
		{
			MainMenu.instance.obj_PopupScript.showThePopupByLabel (_node["message"]);
		}
	}

	void showTheList()
	{
		// The previous tab's rows are removed before new ones are drawn, so switching tabs never
		// piles rows up.
		clearTheList ();
		if (lastList == null) 
		{
			return;
		}

		JSONNode items = null;
		switch (currentTab) 
		{
		case 0:
			items = lastList["friends"];
			noItemsLabel.text = "No friends yet.";
			break;
		case 1:
			items = lastList["history"];
			noItemsLabel.text = "No coins shared yet.";
			break;
		case 2:
			items = lastList["pending"];
			noItemsLabel.text = "No coin requests.";
			break;
		}
		// The empty note shows only when the chosen tab has no items.
		noItemsLabel.gameObject.SetActive (items.Count == 0);

		for (int i = 0; i < items.Count; i++) 
		{
			JSONNode item = items[i];
			string username = item["name"];
			string text = string.Empty;
			// requestID stays 0 outside the pending tab, so only pending rows carry a request.
			int requestID = 0;
			switch (currentTab) 
			{
			case 0:
				text = username + "  XP " + (string)item["xp"];
				break;
			case 1:
				text = historyText ((string)item["type"], username, (string)item["amount"]);
				break;
			case 2:
				text = username + " asks you for " + (string)item["amount"] + " coins";
				requestID = item["requestid"].AsInt;
				break;
			}

			GameObject _go = NGUITools.AddChild (listGrid.gameObject, ShareCoinListItemPrefab);
			_go.name = "ShareCoinListItem" + i;
			ShareCoinListItem script = _go.GetComponent<ShareCoinListItem> ();
			script.shareCoinsScript = this;
			// Each row gets its text, the friend's id and name, the tab and the request id, plus a
			// link back to this page that its buttons call.
			script.UpdateContent (text, item["id"].AsInt, username, currentTab, requestID);
			listItems.Add (_go);
		}
		// Asks the grid to lay the new rows out again.
		listGrid.repositionNow = true;
	}

	string historyText(string type, string friendName, string amount)
	{
		switch (type) 
		{
		case "sent":
			return "You shared " + amount + " coins with " + friendName;
		case "received":
			return friendName + " shared " + amount + " coins with you";
		case "requested":
			return "You asked " + friendName + " for " + amount + " coins";
		case "declined":
			return "You declined " + friendName + "'s request for " + amount + " coins";
		case "wasdeclined":
			return friendName + " declined your request for " + amount + " coins";
		}
		// An unknown type falls back to plain parts: type "bonus" with amount "10" gives the
		// friend's name, then "bonus 10".
		return friendName + " " + type + " " + amount;
	}

	void clearTheList()
	{
		foreach (GameObject g in listItems) 
		{
			NGUITools.Destroy (g);
		}
		// Destroying the rows does not empty the list, so Clear drops the stale references.
		listItems.Clear ();
	}

	/// <summary>
	/// The server's count replaces the local one and is saved under the same "coinsValue" key that
	/// GooglePlayRTMScript uses.
	/// </summary>
	void setTheCoins(string coins)
	{
		CONTROLLER.coinsValue = coins;
		PlayerPrefs.SetString ("coinsValue", CONTROLLER.coinsValue);
		coinsLabel.text = CONTROLLER.coinsValue;
		if (MainMenu.instance.uiLabelPlayerCoinsValueInLandPage != null) 
		{
			MainMenu.instance.uiLabelPlayerCoinsValueInLandPage.text = CONTROLLER.coinsValue;
		}
	}

	/// <summary>
	/// Opens the amount popup to share coins; a pending request's amount is filled in.
	/// </summary>
	public void showSharePopup(string username, int userID, int requestID)
	{
		isSharePopup = true;
		popupUsername = username;
		popupUserID = userID;
		popupRequestID = requestID;
		amountPopupTitleLabel.text = "Share coins with " + username;
		amountInput.value = string.Empty;
		// The amount of the matching pending request is filled in. If none matches, the field
		// stays empty.
		if (requestID > 0) 
		{
			JSONNode pending = lastList["pending"];
			for (int i = 0; i < pending.Count; i++) 
			{
				if (pending[i]["requestid"].AsInt == requestID) 
				{
					amountInput.value = pending[i]["amount"];
				}
			}
		}
		amountPopup.SetActive (true);
	}

	public void showRequestPopup(string username, int userID, int requestID)
	{
		isSharePopup = false;
		popupUsername = username;
		popupUserID = userID;
		// An ask never answers a request, so the requestID passed in is dropped.
		popupRequestID = 0;
		amountPopupTitleLabel.text = "Ask " + username + " for coins";
		amountInput.value = string.Empty;
		amountPopup.SetActive (true);
	}

	public void hideTheAmountPopup()
	{
		amountPopup.SetActive (false);
	}

	public void actionToAmountPopupOkButton()
	{
		if (SoundController.instance != null) 
		{
			SoundController.instance.playButtonSnd ();
		}
		long amount;
		// Rejects text that is not a whole number, and also zero and negatives: "abc", "0" and
		// "-5" fail, while "25" passes.
		if (!long.TryParse (amountInput.value, out amount) || amount <= 0) 
		{
			MainMenu.instance.obj_PopupScript.showThePopupByLabel ("Please enter the number of coins.");
			return;
		}
		// Only a share is limited to the coins on hand; an ask may be any positive amount.
		if (isSharePopup && amount > long.Parse (CONTROLLER.coinsValue)) 
		{
			MainMenu.instance.obj_PopupScript.showThePopup ("youDontHaveEnoughCoinsText");
			return;
		}
		// The popup closes before the internet check, so without a connection the typed amount is
		// not kept.
		hideTheAmountPopup ();
		if (!MainMenu.instance.checkTheInternet ()) 
		{
			return;
		}
		if (isSharePopup) 
		{
			StartCoroutine (sendTheCoins (popupUserID, popupUsername, amount, popupRequestID));
		}
		else 
		{
			StartCoroutine (requestTheCoins (popupUserID, popupUsername, amount));
		}
	}

	IEnumerator sendTheCoins(int friendID, string friendName, long amount, int requestID)
	{
		WWWForm requestForm = new WWWForm();
		requestForm.AddField("friendid", friendID);
		requestForm.AddField("amount", amount.ToString ());
		requestForm.AddField("coins", CONTROLLER.coinsValue);
		// requestid is sent only when the share answers a pending request.
		if (requestID > 0) 
		{
			requestForm.AddField("requestid", requestID);
		}
		// The callback keeps friendName and amount for its message. The server's coins replace the
		// local ones, and the list is reloaded so the history and pending tabs are current.
		return postTheAction (requestForm, "ShareCoinsSend", (JSONNode answer) => {
			setTheCoins (answer["coins"]);
			MainMenu.instance.obj_PopupScript.showThePopupByLabel ("You shared " + amount + " coins with " + friendName + ".");
			Analytics.gua.sendEventHit("ShareCoins", "Shared");
			StartCoroutine (loadTheList ());
		});
	}

	IEnumerator requestTheCoins(int friendID, string friendName, long amount)
	{
		WWWForm requestForm = new WWWForm();
		requestForm.AddField("friendid", friendID);
		requestForm.AddField("amount", amount.ToString ());
		// An ask leaves the coins unchanged, so the callback only reports it and reloads the list.
		return postTheAction (requestForm, "ShareCoinsRequest", (JSONNode answer) => {
			MainMenu.instance.obj_PopupScript.showThePopupByLabel ("You asked " + friendName + " for " + amount + " coins.");
			Analytics.gua.sendEventHit("ShareCoins", "Requested");
			StartCoroutine (loadTheList ());
		});
	}

	/// <summary>
	/// Declining needs a connection; without one nothing happens.
	/// </summary>
	public void DeclineCoinRequest(int requestID, string username)
	{
		if (MainMenu.instance.checkTheInternet ()) 
		{
			StartCoroutine (declineTheRequest (requestID, username));
		}
	}

	IEnumerator declineTheRequest(int requestID, string username)
	{
		WWWForm requestForm = new WWWForm();
		requestForm.AddField("requestid", requestID);
		// After a decline the list is reloaded, so the pending tab shows the server's current
		// requests.
		return postTheAction (requestForm, "ShareCoinsDecline", (JSONNode answer) => {
			MainMenu.instance.obj_PopupScript.showThePopupByLabel ("You declined " + username + "'s request.");
			StartCoroutine (loadTheList ());
		});
	}
}
