/*
 * Fetches the player's statistics from the PHP server and shows totals plus a list for each board.
 * PHPStatisticsRequest posts action GetAchievements with the user id. On success,
 * _JsonParse_Statistics fills the total labels and stores four pipe-separated board strings.
 * resetSelectedBoardStatistics then builds up to five rows for selectedBoardIndex. Created rows
 * are tracked in _tempStoreObjectToDestroy, so each rebuild or error destroys the previous ones.
 * isLoading blocks board switching while a request runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using SimpleJSON;

public class StatisticsScript : MonoBehaviour {
	public UIGrid Holder;
	
	public GameObject listItemPrefab;
	public GameObject ErrorNotificationText;

	public UIToggle board1;

	public UILabel totalXp;
	public UILabel totalWins;
	public UILabel totalWinAsGoat;
	public UILabel totalWinAsTiger;

	
	private int selectedBoardIndex=0;
	
	private List<GameObject> _tempStoreObjectToDestroy = new List<GameObject> ();

	private bool isLoading;
	string Statistics_B1=string.Empty;
	string Statistics_B2=string.Empty;
	string Statistics_B3=string.Empty;
	string Statistics_B4=string.Empty;

	public void getTheStatisticsData()
	{
		// With no board data yet, the first board's tab and index 0 are selected.
		if(Statistics_B1==string.Empty)
		{
			board1.value=true;
			selectedBoardIndex=0;
		}
		loadTheStatistics();
	}

	public void selectedBoard()
	{
		if(!isLoading)
		{
			// Board tabs must be named with their zero-based index, e.g. "2" for the third board;
			// a non-numeric name makes int.Parse throw.
			selectedBoardIndex= int.Parse(UICamera.selectedObject.name);
			resetSelectedBoardStatistics();
		}
	}
	
	public void loadTheStatistics()
	{
		StartCoroutine (PHPStatisticsRequest());
	}
	
    private IEnumerator PHPStatisticsRequest() 
	{
		isLoading = true;
		WWWForm _form = new WWWForm();
		_form.AddField( "action", "GetAchievements" );
		_form.AddField( "userid", CONTROLLER.solviraUserID );
		WWW _download = new WWW( CONTROLLER.PHPBaseURL,_form );
		yield return _download;
		// On error the list is cleared, but the labels and stored board strings keep their earlier
		// values.
		if (!string.IsNullOrEmpty( _download.error )) 
		{
			Debug.Log( "Server error / no data found " + _download.error.ToString() );
			_clearScroll();
		}
		else
		{
			Debug.Log ("_download.text==="+_download.text);
			_JsonParse_Statistics  (_download.text); 
		}
		isLoading = false;
	}
	void _JsonParse_Statistics (string _jsonData) 
	{
		Debug.Log ("================_JsonParse_Achievements==============");
		JSONNode N = JSONNode.Parse(_jsonData);
		string status = (string)N ["GetAchievements"] ["status"];
		Debug.Log ("status==="+status);
		// Only status "1" updates anything; any other status leaves the screen unchanged.
		if(status.Equals("1"))
		{
			string Takenxp = (string)N ["GetAchievements"] ["xp"];
			string goatwins = (string)N ["GetAchievements"] ["goatwins"];
			string tigerwins= (string)N ["GetAchievements"] ["tigerwins"];
			string tot_match= (string)N ["GetAchievements"] ["match"];

			Statistics_B1= (string)N ["GetAchievements"] ["board1"];
			Statistics_B2= (string)N ["GetAchievements"] ["board2"];
			Statistics_B3= (string)N ["GetAchievements"] ["board3"];
			Statistics_B4= (string)N ["GetAchievements"] ["board4"];
		
			// The XP label is taken from CONTROLLER.xpValue.
			totalXp.text=CONTROLLER.xpValue;
			totalWinAsGoat.text=goatwins;
			totalWinAsTiger.text=tigerwins;

			// For example, goatwins "3", tigerwins "4" and match "10" give "7 (out of 10)".
			// Non-numeric win counts make int.Parse throw.
			int totalWinsInMatch=int.Parse(goatwins)+int.Parse(tigerwins);
			totalWins.text=totalWinsInMatch+" (out of "+tot_match+")";

			int celcount = N ["GetAchievements"] ["list"].Count;
			 
			NGUITools.SetActive (ErrorNotificationText, false);
			_clearScroll ();
			resetSelectedBoardStatistics();
		}	
	}
	void resetSelectedBoardStatistics()
	{
		_clearScroll();
		string[] BoardArray=null;
		// Caps the list at five rows even when a board string has more values.
		int count=5;
		switch(selectedBoardIndex)
		{
		case 0:
			// Splits on '|': "5|2|0" gives three rows, and an empty string gives one row with an
			// empty count.
			BoardArray=Statistics_B1.Split("|"[0]);
			break;
		case 1:
			BoardArray=Statistics_B2.Split("|"[0]);
			break;
		case 2:
			BoardArray=Statistics_B3.Split("|"[0]);
			break;
		case 3:
			BoardArray=Statistics_B4.Split("|"[0]);
			break;
		}
		_clearScroll();
		// An index outside 0-3 leaves the array null, so the list stays empty.
		if (BoardArray == null) {
			return;
		}
		for (int i =0; i <count && i < BoardArray.Length; i++) 
		{ 
			GameObject _child = NGUITools.AddChild (Holder.gameObject, listItemPrefab);
			// Row i always uses sprite "statisticsItem"+i, so each value's position decides its
			// icon.
			_child.GetComponent<StatisticsListItemScript> ().displayList("statisticsItem"+i,BoardArray[i]);
			_tempStoreObjectToDestroy.Add (_child);
			Holder.GetComponent<UIGrid> ().repositionNow = true;
			Holder.GetComponentInParent<UIScrollView> ().ResetPosition ();
		}	
	}
	void _clearScroll()
	{	
		if (_tempStoreObjectToDestroy != null) {
			foreach(GameObject _child in _tempStoreObjectToDestroy)
			{
				NGUITools.Destroy(_child);
			}
			_tempStoreObjectToDestroy.Clear ();
		}
	}
	void OnApplicationQuit()
	{
	}
}
