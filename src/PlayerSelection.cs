/*
 * Friend-selection screen. Showing it posts the user id to the server, parses the JSON reply into
 * CONTROLLER.friendList, and builds one row per friend under the grid; the rows are tracked so
 * hiding the screen destroys them. Tapping a row highlights it. OkSelected then starts a 31-second
 * countdown in Update, and new selections are locked until the countdown times out or
 * showChallengeAcceptedMessage stops it. Start publishes the instance for static access.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using SimpleJSON;


public class PlayerSelection : MonoBehaviour {
	
	
	/// <summary>
	/// Set in Start, so it is null until this screen has started once.
	/// </summary>
	public static PlayerSelection instance;
	/// <summary>
	/// Holds the rows created by updateUI so that _clearScroll can destroy them; otherwise rows
	/// would pile up with each refresh.
	/// </summary>
	private List<GameObject> _tempStoreObjectToDestroy = new List<GameObject>();
	
	public UIGrid Holder;
	public GameObject FriendListItem;
	public GameObject ErrorNotificationText;
	public GameObject PleaseWaitText;
	public GameObject Header;
	public UILabel timerLabel;
	private string _Name = string.Empty;
	private string _Xps = string.Empty;
	private string _Status = string.Empty;
	
	private bool _isBackPressed = false;

	private FriendListItem selectedFriendListItem = null;

	/// <summary>
	/// Seconds elapsed since OkSelected reset it to zero, not a clock timestamp.
	/// </summary>
	private float startTime = 0;
	/// <summary>
	/// While true, Update counts down, selectedItem ignores taps, and OkSelected ignores repeat
	/// presses.
	/// </summary>
	private bool showTimer = false;

	private void Start() 
	{
		instance = this;
		ShowMe();
	}

	public void OkSelected(){
		// Needs a row already chosen through selectedItem.
		if (this.selectedFriendListItem != null && showTimer == false) {
			this.PleaseWaitText.SetActive(true);
			timerLabel.gameObject.SetActive(true);
			startTime = 0.0f;
			showTimer = true;
		}
	}

	public void showChallengeAcceptedMessage(){
		showTimer = false;
		PleaseWaitText.SetActive(true);
		PleaseWaitText.GetComponent<UILabel>().text = "Connecting...";
	}

	void Update(){
		if (showTimer) {
			startTime += Time.deltaTime;
			// Truncating the float gives whole seconds: after 2.4 s, 31 - 2.4 = 28.6 shows "28",
			// and "D2" pads single digits, so 5 shows "05". The label reaches 0 and the wait hides
			// once startTime passes 30.
			int tmpTimer = (int)(31.0f - startTime);
			timerLabel.text = tmpTimer.ToString("D2");
			if(tmpTimer <= 0){
				PleaseWaitText.SetActive(false);
				timerLabel.gameObject.SetActive(false);
				showTimer = false;
			}
		}
	}

	public void HomeSelected()
	{
		if (Application.loadedLevelName == "MainMenu") {
			
		}

		_isBackPressed = true;

		this.PleaseWaitText.SetActive(false);
		timerLabel.gameObject.SetActive(false);

		 
		HideMe();
		MainMenu.instance.showTheLandingPage();
	}
	
	public void ShowMe()
	{
		NGUITools.SetActive(gameObject,true);
		StartCoroutine(PHPFriendListRequest());
		
		
	}
	
	
	public void HideMe()
	{
		_clearScroll();
		NGUITools.SetActive(gameObject,false);
	}
	
	
	
	
	
	private void _sendPHPRequest()
	{
		_clearScroll();
		StartCoroutine(PHPFriendListRequest());
		
	}
	

	
	/// <summary>
	/// Posts the action and userid fields to CONTROLLER.PHPBaseURL and resumes after the response
	/// arrives; on an error it only logs, so the current list and UI stay as they were.
	/// </summary>
	IEnumerator PHPFriendListRequest()
	{
		
		Debug.Log ("  PHPFriendListRequest " + CONTROLLER.solviraUserID);
		WWWForm _form = new WWWForm(); 
		_form.AddField("action", "FriendList");
		_form.AddField("userid", CONTROLLER.solviraUserID);  
		
		WWW _download = new WWW(CONTROLLER.PHPBaseURL, _form);  
		
		yield return _download;
		
		if (!string.IsNullOrEmpty(_download.error)) 
		{
			Debug.Log("Server error / no data found " + _download.error.ToString());
		} 
		else 
		{
			_JsonParse_FriendList(_download.text);
		}
		
	}
	
	/// <summary>
	/// Expects FriendList.status and FriendList.list entries with name, id and xp. A status of "1"
	/// rebuilds the list, and an empty list shows the error text instead of the header; any other
	/// status shows the error text as well.
	/// </summary>
	private void _JsonParse_FriendList(string _jsonData)
	{
		Debug.Log ("Response :: data :" + _jsonData);
		JSONNode N = JSON.Parse(_jsonData);
		
		string _status = N ["FriendList"] ["status"];
		Debug.Log ("Response :: status :" + _status);
		
		
		if (_status.Equals("1"))
		{
			
			int _itemCount = N ["FriendList"] ["list"].Count;
			
			if(_itemCount == 0)
			{
				NGUITools.SetActive(ErrorNotificationText,true);
				Header.SetActive(false);
			}
			else
			{	
				NGUITools.SetActive(ErrorNotificationText,false);
				Header.SetActive(true);
			}
			
			// Replaced wholesale and sized from the reply, so entries from an earlier request do
			// not carry over.
			CONTROLLER.friendList = new FriendDetail[_itemCount];
			
			for(int i=0; i<_itemCount; i++)
			{
				FriendDetail _list = new FriendDetail();
				
				
				_list.Name = N ["FriendList"] ["list"] [i]["name"];
				_list.userid = N ["FriendList"] ["list"] [i]["id"];
				_list.XPs = N ["FriendList"] ["list"] [i]["xp"];

				
				CONTROLLER.friendList[i] = _list;
				
			}
			updateUI();
			
		} 
		else 
		{
			NGUITools.SetActive(ErrorNotificationText,true);
			Header.SetActive(false);
		}
		
	}
	
	
	public void updateUI()
	{
		// Appends one instantiated row per entry; it does not remove existing rows, so callers
		// clear them first.
		for (int i=0; i<CONTROLLER.friendList.Length; i++) {

			GameObject list = NGUITools.AddChild(Holder.gameObject, FriendListItem);
			
			_Name = CONTROLLER.friendList[i].Name;
			_Xps = CONTROLLER.friendList[i].XPs;

			bool sts = false;
			if(CONTROLLER.friendList[i].isAvailable)
				sts = true;
		
			list.GetComponent<FriendListItem>().displayList(_Name,_Xps, sts);
			
			_tempStoreObjectToDestroy.Add(list);

			// Asks the grid to lay out the new child and scrolls the view back to its start.
			Holder.GetComponent<UIGrid>().repositionNow = true;
			Holder.GetComponentInParent<UIScrollView>().ResetPosition();
		}
	}
	
	/// <summary>
	/// Also resets the scratch fields that updateUI fills per row.
	/// </summary>
	private void _clearScroll()
	{
		_Xps = string.Empty;
		_Name = string.Empty;
		
		foreach (GameObject g in _tempStoreObjectToDestroy) {
			NGUITools.Destroy(g);
		}
		
		_tempStoreObjectToDestroy.Clear();
	}
	
	
	void OnApplicationQuit(){
		_isBackPressed = false;
	}

	/// <summary>
	/// Clears the previous row's highlight before setting the new one, so at most one row appears
	/// selected.
	/// </summary>
	public void selectedItem(FriendListItem item){
		if (showTimer == false) {
			if (selectedFriendListItem != null) {
				selectedFriendListItem.selectedBg.gameObject.SetActive(false);
			}
			selectedFriendListItem = item;
			item.selectedBg.gameObject.SetActive(true);
		}
	}
}
