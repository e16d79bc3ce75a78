/*
 * Runs one board layout of a goats-and-tigers hunt game: twenty-nine spots in rows of one, eight,
 * eight, eight and four, with three tigers and fifteen goats. Start builds the spot coordinates
 * and three link tables and then resets the pieces; update is then called repeatedly and branches
 * on MODECONSTANTS.PLAY_MODE, where 2 is goat placing, 3 is goat moving and 4 is the tiger turn.
 * Clicks, the built-in AI searches and moves received through receiveTheData are all applied by a
 * shared set of select, place and move methods, which keep the spot array, each piece's
 * positionInBoard and the shared fromPosition and toPosition in step and start an iTween slide.
 * placeTheAllGoat and the tween-finished callbacks hand the turn to the other side and check for
 * game over. The counter field delays the next AI action or accepted click by a number of update
 * calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class TriangleBigBoard : BoardProperties {
	/// <summary>
	/// Game controller this board reads and writes: UI labels, power-up state, turn timers,
	/// repeat-move checks and the game-over calls all go through it.
	/// </summary>
	private GoatsAndTigers objGt;

	/// <summary>
	/// Added to every x and y when Start builds spotXYZ, so changing them after Start does not move
	/// the board; offsetY of -38 lowers every spot by 38 units.
	/// </summary>
	public float offsetX;
	public float offsetY = -38;
	/// <summary>
	/// The last three (from, to) pairs returned by findMoveforGoat, newest in row 0, with -1
	/// marking an empty slot. Every call to findMoveforGoat shifts the rows down, including the
	/// calls made for hints and for the game-over check.
	/// </summary>
	public int[,] lastMoves = new int[,]{
		{-1, -1},
		{-1, -1},
		{-1, -1}
	};
	/// <summary>
	/// Only stores the controller; the board itself is built later in Start.
	/// </summary>
	public TriangleBigBoard(GoatsAndTigers objGt1){
		objGt=objGt1;
	}
	/// <summary>
	/// Goat array index found at the start spot chosen by findMoveforGoat, which resets it to -1
	/// before searching; the AI goat move in update and the goat hint callbacks read it.
	/// </summary>
	private int aiSelectedGoatIndex;

	/// <summary>
	/// Must run before any other method here, since they all index spotXYZ, the link tables and
	/// spot, which are first created here.
	/// </summary>
	public void Start () {
		// The index in this list is the spot number used by spot, the link tables and
		// positionInBoard: 0 is the apex, 1 to 8, 9 to 16 and 17 to 24 are the three rows of
		// eight, and 25 to 28 the bottom row.
		spotXYZ = new List<Vector3> ();
		spotXYZ.Add (new Vector3 (-00.8f + offsetX, 243 + offsetY, 0));
		spotXYZ.Add (new Vector3 (-318.7f + offsetX, 61.4f + offsetY, 0));
		spotXYZ.Add (new Vector3 (-214.7f + offsetX, 60.5f + offsetY, 0));
		spotXYZ.Add (new Vector3 (-109.1f + offsetX, 61.4f + offsetY, 0));
		spotXYZ.Add (new Vector3 (-035.5f + offsetX, 61.4f + offsetY, 0));
		spotXYZ.Add (new Vector3 (035.2f + offsetX, 61.4f + offsetY, 0));
		spotXYZ.Add (new Vector3 (107.5f + offsetX, 61.4f + offsetY, 0));
		spotXYZ.Add (new Vector3 (213.8f + offsetX, 61.4f + offsetY, 0));
		spotXYZ.Add (new Vector3 (318.7f + offsetX, 61.4f + offsetY, 0));
		spotXYZ.Add (new Vector3 (-388f + offsetX, -40.9f + offsetY, 0));
		spotXYZ.Add (new Vector3 (-279.4f + offsetX, -40f + offsetY, 0));
		spotXYZ.Add (new Vector3 (-167.6f + offsetX, -40.8f + offsetY, 0));
		spotXYZ.Add (new Vector3 (-52.6f + offsetX, -40.8f + offsetY, 0));
		spotXYZ.Add (new Vector3 (052.3f + offsetX, -40.8f + offsetY, 0));
		spotXYZ.Add (new Vector3 (166.6f + offsetX, -40.8f + offsetY, 0));
		spotXYZ.Add (new Vector3 (279 + offsetX, -40.8f + offsetY, 0));
		spotXYZ.Add (new Vector3 (387.7f + offsetX, -40f + offsetY, 0));
		spotXYZ.Add (new Vector3 (-457.4f + offsetX, -142.5f + offsetY, 0));
		spotXYZ.Add (new Vector3 (-345.8f + offsetX, -141.7f + offsetY, 0));
		spotXYZ.Add (new Vector3 (-225.7f + offsetX, -141.7f + offsetY, 0));
		spotXYZ.Add (new Vector3 (-071.7f + offsetX, -141.7f + offsetY, 0));
		spotXYZ.Add (new Vector3 (071.4f + offsetX, -141.7f + offsetY, 0));
		spotXYZ.Add (new Vector3 (224.8f + offsetX, -141.7f + offsetY, 0));
		spotXYZ.Add (new Vector3 (345.7f + offsetX, -141.7f + offsetY, 0));
		spotXYZ.Add (new Vector3 (457.4f + offsetX, -141.7f + offsetY, 0));
		spotXYZ.Add (new Vector3 (-283.7f + offsetX, -244.4f + offsetY, 0));
		spotXYZ.Add (new Vector3 (-089.7f + offsetX, -243.5f + offsetY, 0));
		spotXYZ.Add (new Vector3 (088.7f + offsetX, -244.4f + offsetY, 0));
		spotXYZ.Add (new Vector3 (286.6f + offsetX, -243.5f + offsetY, 0));
		
		
		
		// Neighbours of each spot, -1 where there is none. For every spot but 0 the columns are
		// fixed directions, 0 up, 1 left, 2 down and 3 right, as in row 10, {2, 9, 18, 11}, so
		// opposite directions differ by 2 modulo 4. Spot 0 instead lists its four neighbours below
		// it, which is why jump code continues from spot 0 in column 2 instead of the same column.
		goatSpotLinks = new int[,]{
			//					[0] [1] [2] [3]
			/*position 0 */ {					3,  4,  5,  6},
			/*position 1 */ {					-1, -1,  9,  2},
			/*position 2 */ {			     	-1,  1, 10,  3},
			/*position 3 */ {		    		 0,  2, 11,  4},
			/*position 4 */ {			     	 0,  3, 12,  5},
			/*position 5 */ {		    		 0,  4, 13,  6},
			/*position 6 */ {					 0,  5, 14,  7},
			/*position 7 */ {				    -1,  6, 15,  8},
			/*position 8 */ {					-1,  7, 16, -1},
			/*position 9 */ {					 1, -1, 17, 10},
			/*position 10*/ {					 2,  9, 18, 11},
			/*position 11*/ {					 3, 10, 19, 12},
			/*position 12*/ {					 4, 11, 20, 13},
			/*position 13*/ {					 5, 12, 21, 14},
			/*position 14*/ {					 6, 13, 22, 15},
			/*position 15*/ {					 7, 14, 23, 16},
			/*position 16*/ {					 8, 15, 24, -1},
			/*position 17*/ {					 9, -1, -1, 18},
			/*position 18*/ {					10, 17, -1, 19},
			/*position 19*/ {					11, 18, 25, 20},
			/*position 20*/ {					12, 19, 26, 21},
			/*position 21*/ {					13, 20, 27, 22},
			/*position 22*/ {					14, 21, 28, 23},
			/*position 23*/ {					15, 22, -1, 24},
			/*position 24*/ {					16, 23, -1, -1},
			/*position 25*/ {					19, -1, -1, 26},
			/*position 26*/ {					20, 25, -1, 27},
			/*position 27*/ {					21, 26, -1, 28},
			/*position 28*/ {					22, 27, -1, -1}
		};
		// Landing spot of a jump two steps along each direction, -1 where none fits. Row 3 reads
		// {-1, 1, 19, 5}: left over 2 to 1, down over 11 to 19, right over 4 to 5. placeTheTiger
		// uses it to recognise a capture target.
		tigerSpotLinks = new int[,]{
			//					  [0] [1] [2] [3]
			/*position 0 */ {			 	 11, 12, 13, 14 },
			/*position 1 */ {			     -1, -1, 17,  3 },
			/*position 2 */ {			     -1, -1, 18,  4 },
			/*position 3 */ {			   	 -1,  1, 19,  5 },
			/*position 4 */ {		     	 -1,  2, 20,  6 },
			/*position 5 */ {		    	 -1,  3, 21,  7 },
			/*position 6 */ {		     	 -1,  4, 22,  8 },
			/*position 7 */ {		    	 -1,  5, 23, -1 },
			/*position 8 */ {		    	 -1,  6, 24, -1 },
			/*position 9 */ {		     	 -1, -1, -1, 11 },
			/*position 10*/ {		     	 -1, -1, -1, 12 },
			/*position 11*/ {		     	  0,  9, 25, 13 },
			/*position 12*/ {		    	  0, 10, 26, 14 },
			/*position 13*/ {		     	  0, 11, 27, 15 },
			/*position 14*/ {		     	  0, 12, 28, 16 },
			/*position 15*/ {		     	 -1, 13, -1, -1 },
			/*position 16*/ {		     	 -1, 14, -1, -1 },
			/*position 17*/ {		     	  1, -1, -1, 19 },
			/*position 18*/ {		     	  2, -1, -1, 20 },
			/*position 19*/ {		     	  3, 17, -1, 21 },
			/*position 20*/ {		     	  4, 18, -1, 22 },
			/*position 21*/ {		     	  5, 19, -1, 23 },
			/*position 22*/ {		     	  6, 20, -1, 24 },
			/*position 23*/ {		     	  7, 21, -1, -1 },
			/*position 24*/ {		     	  8, 22, -1, -1 },
			/*position 25*/ {		     	 11, -1, -1, 27 },
			/*position 26*/ {		     	 12, -1, -1, 28 },
			/*position 27*/ {		     	 13, 25, -1, -1 },
			/*position 28*/ {	   		 	 14, 26, -1, -1 }
		};
		
		// Spots a tiger may reach with the leap power-up, packed to the front of each row and
		// padded with -1; placeTheTiger consults it only while that power-up is active.
		tigerLeapLinks = new int[,]{
			//					  [0] [1] [2] [3]
			/*position 0 */ {			   -1, -1, -1,  -1 },
			/*position 1 */ {			   10, -1, -1,  -1 },
			/*position 2 */ {			    9, 11, -1,  -1 },
			/*position 3 */ {			   10, 12, -1,  -1 },
			/*position 4 */ {		   	   11, 13, -1,  -1 },
			/*position 5 */ {		   	   12, 14, -1,  -1 },
			/*position 6 */ {		   	   13, 15, -1,  -1 },
			/*position 7 */ {		    	14, 16, -1,  -1 },
			/*position 8 */ {		   	   15, -1, -1,  -1 },
			/*position 9 */ {		  	    2, 18, -1,  -1 },
			/*position 10*/ {		    1,  3, 17, 19 },
			/*position 11*/ {		    2,  4, 18, 20 },
			/*position 12*/ {		    3,  5, 19, 21 },
			/*position 13*/ {		    4,  6, 20, 22 },
			/*position 14*/ {		    5,  7, 21, 23 },
			/*position 15*/ {		    6,  8, 22, 24 },
			/*position 16*/ {		    7, 23, -1, -1 },
			/*position 17*/ {		   10, -1, -1, -1 },
			/*position 18*/ {		    9, 11, -1, -1 },
			/*position 19*/ {		   10, 12, 26, -1 },
			/*position 20*/ {		   11, 13, 25, 27 },
			/*position 21*/ {		   12, 14, 26, 28 },
			/*position 22*/ {		   13, 15, 27, -1 },
			/*position 23*/ {		   14, 16, -1, -1 },
			/*position 24*/ {		   15, -1, -1, -1 },
			/*position 25*/ {		   20, -1, -1, -1 },
			/*position 26*/ {		   19, 21, -1, -1 },
			/*position 27*/ {		   20, 22, -1, -1 },
			/*position 28*/ {		   21, -1, -1, -1 }
		};
		
		// Has to come last, since it indexes spotXYZ and fills spot from the coordinates just
		// built.
		resetToInitialPosition ();
		
	}
	
	/// <summary>
	/// Puts the board back to its start state: shows the gameplay page, clears timers and counts,
	/// hides every goat, puts the three tigers on spots 0, 4 and 5 and enters the goat-placing
	/// phase. Piece and spot objects are looked up by name only while their array slots are still
	/// null, so later resets reuse the same objects.
	/// </summary>
	private void resetToInitialPosition(){
		MainMenu.instance.obj_ResultScreens.SetActive (false);
		MainMenu.instance.gameObject.SetActive (false);
		MainMenu.instance.obj_GamePlay.SetActive (true);
		CONTROLLER.objCurrentPage=MainMenu.instance.obj_GamePlay;
		
		// Game-over flags and the turn timer of an earlier game are cleared so they cannot carry
		// into the new one.
		objGt.isGameOverByTimer=false; 
		objGt.isGameOverByYou=false;
		objGt.counterToTurnTimer=0;
		MODECONSTANTS.nooftakenmoves=0;
		MODECONSTANTS.takenTimesInSeconds=0;
		MODECONSTANTS.HUN_TO_WIN=5;
		objGt.obj_MP_WonPage.SetActive(false);
		objGt.obj_MP_LosePage.SetActive(false);
		objGt.obj_SP_WonPage.SetActive(false);
		objGt.obj_SP_LosePage.SetActive(false);
		// Fifteen goats are available, and five captures end the game through the HUN_TO_WIN
		// checks.
		noofgoats=15;
		
		if (goats == null) {
			goats = new GameObject[MODECONSTANTS.MAX_GOATS];
		}
		
		// Every slot up to MAX_GOATS is looked up and hidden, but only the first noofgoats get the
		// start scale and are parked on spot 0; goats reappear one by one as placeTheAllGoat
		// activates them.
		for (byte i=0; i < MODECONSTANTS.MAX_GOATS; i++) {
			if (goats[i] == null) {
				goats[i] = GameObject.Find (MODECONSTANTS.tempString [3] + i);
			}
			if (i < noofgoats) {
				goats [i].transform.localScale = MainMenu.instance.animScript.toScale;
				goats [i].transform.localPosition = spotXYZ [0];
			}
			// Resetting every goat to white undoes the red tint placeTheAllGoat gives a
			// highlighted goat.
			goats [i].GetComponent<UISprite> ().color = colorWhite;
			goats[i].SetActive(false);
		}
		
		if(goatSelection==null){
			goatSelection=GameObject.Find(MODECONSTANTS.tempString[7]);
		}
		goatSelection.SetActive(false);
		if(tigerSelection==null){
			tigerSelection=GameObject.Find("Selection_Tiger");
		}
		tigerSelection.SetActive(false);
		goatPlacingIndex = 0;
		onboardGoats =0;
		MODECONSTANTS.huntedgoats=0;
		objGt.goatsLeftWidget.gameObject.SetActive(true);
		objGt.goatsLeftLabel.text=""+noofgoats;
		objGt.uiLabelGoatsKilled.text=""+MODECONSTANTS.huntedgoats+"/"+MODECONSTANTS.HUN_TO_WIN;
		
		// Twenty-nine with the coordinates above; every range check on received indexes compares
		// against this count.
		noofspots = spotXYZ.Count;//Spots per board
		
		if (spotObjects == null) {
			spotObjects = new GameObject[MODECONSTANTS.MAX_SPOTS];
		}
		
		if (spot == null) {
			spot = new int[noofspots];
		}
		
		// Spot objects past noofspots are hidden so only this board's spots show; the rest are
		// moved onto their coordinates and marked EMPTY.
		for ( byte i = 0; i < MODECONSTANTS.MAX_SPOTS; i++) 
		{
			
			if(spotObjects[i]==null)
			{
				spotObjects[i]=GameObject.Find(MODECONSTANTS.tempString[2]+i);
			}
			if(i<noofspots)
			{
				spotObjects[i].SetActive(true);
				spotObjects[i].transform.localPosition = spotXYZ[i];
				spot[i] =MODECONSTANTS.EMPTY;
				
			}
			
			else
			{
				spotObjects[i].SetActive(false);
			}
		}
		
		nooftigers = 3;  //fixed
		// Start spot of each tiger by tiger index; these spots are marked TIGER below, so no goat
		// can be placed on them.
		int[] tigerPositions={0,4,5};  //tiger default position
		if(tigers==null)
		{
			tigers=new GameObject[MODECONSTANTS.MAX_TIGERS];
		}
		
		for(byte i=0; i<MODECONSTANTS.MAX_TIGERS; i++)
		{
			if(tigers[i]==null)
			{
				tigers[i]=GameObject.Find("Tiger"+i);
			}
			if(i>=nooftigers)
			{
				tigers[i].SetActive(false);
			}
			else
			{
				tigers[i].SetActive(true);
				tigers[i].transform.localScale = MainMenu.instance.animScript.toScale;
				tigers[i].transform.localPosition = spotXYZ[tigerPositions[i]];
				tigers[i].GetComponent<TigerProperties>().positionInBoard = tigerPositions[i];
				spot[tigerPositions[i]]=MODECONSTANTS.TIGER;
			}
		}
		
		MODECONSTANTS.nooftigersCornered =0;
		objGt.tigersCorneredLabel.text=""+MODECONSTANTS.nooftigersCornered+"/"+nooftigers;
		
		
		// -1 means nothing is selected; the click handlers test this sentinel before moving a
		// piece.
		selectedGoatIndex=-1;
		selectedTigerIndex=-1;
		
		fromPosition=-1;
		toPosition=-1;
		// GAME_MODE 6 is the value receiveTheData checks before accepting a timeout and 8 is set
		// on game over; PLAY_MODE 2 starts with goat placing, and counter 50 holds off the first
		// AI action for 50 update calls.
		MODECONSTANTS.GAME_MODE=6;
		MODECONSTANTS.PLAY_MODE=2;
		counter=50;
	}
	
	/// <summary>
	/// Re-enables every spot object and, at the same index while it is below their array lengths,
	/// every goat and tiger, then hides the board texture. goats and tigers are read whenever
	/// spotObjects exists, so all three arrays must already be filled.
	/// </summary>
	public 	void resetTheObjects ()
	{
		if(spotObjects!=null)
		{
			for(byte i=0; i<spotObjects.Length;i++){
				spotObjects[i].SetActive(true);
				if(i < goats.Length){
					goats[i].SetActive(true);
				}
				if(i < tigers.Length){
					tigers[i].SetActive(true);
				}
			}
		}
		objGt.boardUITexture.gameObject.SetActive(false);
	}//end of reset objects
	
	
	/// <summary>
	/// Each call does at most one step of the current phase. A side is driven by mouse clicks when
	/// it is this player's or the game is offline two-player, and otherwise by the AI once counter
	/// has run down to zero, unless the other side is a real online player whose moves arrive
	/// through receiveTheData.
	/// </summary>
	public 	void update () {
		switch(MODECONSTANTS.PLAY_MODE)
		{
		case (1):
		case (0):
		{
			break;
		}//end 0,1
			
		case (2):
		{
			// Goat placing: the local player places while unplaced goats remain or a buy-back goat
			// is pending.
			if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.GOAT || MODECONSTANTS.isOfflineTwoplayergame){
				selectedGoatIndex=-1;
				if((goatPlacingIndex < noofgoats || isBuyGoatPressed))
				{
					objGt.blinkTheTurnText();
					if (Input.GetMouseButtonUp(0) && !objGt.isGoatAnim) {
						if(UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[2])){
							// Spot objects carry their spot number in their tag, so the tag is the
							// spot index; int.Parse throws if a tag is not a number.
							int spotPosIndex=int.Parse(UICamera.selectedObject.tag);
							if(spot[spotPosIndex]==MODECONSTANTS.EMPTY){
								if(MODECONSTANTS.isTwoPlayerGame){
									// Sent as PM:2,sPI:<spot>, which receiveTheData case 2 replays
									// on the other side; isWantAcknowledge and acknowledgeCounter
									// then wait for the PM:13 reply.
									string dataToSend="PM:"+MODECONSTANTS.PLAY_MODE+",";
									dataToSend+="sPI:"+spotPosIndex;
									GooglePlayRTMScript.sendTheData(dataToSend);
									objGt.sentData=dataToSend;
									objGt.isWantAcknowledge=true;
									objGt.acknowledgeCounter=CONTROLLER.ackDelay;
								}
								placeTheAllGoat(spotPosIndex);
							}
						}
					}
				}
			}
			else{
				// Opponent's placement: only the turn text blinks, unless the opponent is the AI,
				// which places once counter reaches zero.
				if(goatPlacingIndex < noofgoats){
					objGt.blinkTheTurnText();
				}
				if(!MODECONSTANTS.isTwoPlayerGame || GooglePlayRTMScript.isPlayWithFakePlayer){
					if(MODECONSTANTS.YOUR_TEAM==MODECONSTANTS.GOAT)
					{
						// counter is decremented before the test, so a counter of 50 places on the
						// 50th call.
						if(counter>0)
						{
							counter--;
							if(counter==0)
							{
								int tempToPosition=findPlaceForGoat();
								if(tempToPosition!=-1)
								{
									placeTheAllGoat(tempToPosition);
								}
							}
						}
					}
				}
			}
			break;
			
		}//end 2
		case (3):
		{
			objGt.blinkTheTurnText();
			// Goat moving: a click on a goat selects it, and a later click on an empty spot tries
			// to move the selected goat there.
			if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.GOAT || MODECONSTANTS.isOfflineTwoplayergame){
				selectedTigerIndex=-1;
				if(counter>0){
					counter--;
				}
				// Clicks count only once counter has run down to zero.
				if(counter==0 && Input.GetMouseButtonUp(0) && !objGt.isGoatAnim){
					if(UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[3])){
						int tempGoatIndex=int.Parse(UICamera.selectedObject.tag);
						// A selection is announced as tGI:<goat tag>,tGP:-1 without waiting for an
						// acknowledgement; the -1 tells receiveTheData to select only.
						if(MODECONSTANTS.isTwoPlayerGame){
							string dataToSend="PM:"+MODECONSTANTS.PLAY_MODE+",";
							objGt.goatFromPosition=int.Parse(UICamera.selectedObject.tag);
							dataToSend+="tGI:"+objGt.goatFromPosition+",";
							dataToSend+="tGP:"+(-1);
							GooglePlayRTMScript.sendTheData(dataToSend);
						}
						selectTheGoat(tempGoatIndex);
					}
					else if(selectedGoatIndex>-1){
						if(UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[2])){
							int tempToPosition=int.Parse(UICamera.selectedObject.tag);
							if(spot[tempToPosition]==MODECONSTANTS.EMPTY){
								// The move is sent only after placeTheGoat accepts it, so the
								// other side is never sent a move that failed the adjacency or
								// repeat checks here.
								if(MODECONSTANTS.isTwoPlayerGame){
									if(placeTheGoat(tempToPosition)){
										string dataToSend="PM:"+MODECONSTANTS.PLAY_MODE+",";
										dataToSend+="tGI:"+objGt.goatFromPosition+",";
										dataToSend+="tGP:"+tempToPosition;
										GooglePlayRTMScript.sendTheData(dataToSend);
										objGt.sentData=dataToSend;
										objGt.isWantAcknowledge=true;
										objGt.acknowledgeCounter=CONTROLLER.ackDelay;
									}
								}
								else{
									placeTheGoat(tempToPosition);
								}
								
							}
						}
					}
					else
					{
						// A click on anything else drops the selection and the shared from and to
						// positions.
						if(selectedGoatIndex>-1){
							goats[selectedGoatIndex].SetActive(true);
						}
						goatSelection.SetActive(false);
						selectedGoatIndex=-1;
						fromPosition=-1;
						toPosition=-1;
					}
				}
			}
			else if(!MODECONSTANTS.isTwoPlayerGame || GooglePlayRTMScript.isPlayWithFakePlayer)
			{
				// AI goat move: findMoveforGoat picks both the goat, in aiSelectedGoatIndex, and
				// its target; the goat is selected first because placeTheGoat reads the
				// fromPosition set by selectTheGoat.
				if(MODECONSTANTS.YOUR_TEAM==MODECONSTANTS.GOAT)
				{
					if(counter>0)
					{
						counter--;
						if(counter==0)
						{
							int tempToPosition=findMoveforGoat();
							if(tempToPosition!=-1)
							{
								selectTheGoat(aiSelectedGoatIndex);
								if(placeTheGoat(tempToPosition)){
									// Only accepted moves are passed to checkAIRepeatMoves.
									objGt.checkAIRepeatMoves(fromPosition,toPosition);
								}
							}
						}
					}
				}
			}
			
			break;
			
		}//end 3
		case (4):
		{
			// Tiger turn. When this player is the tiger, playTheTiger runs on every call (online
			// only after counter reaches zero) so it can poll clicks; an AI tiger, offline or
			// under isPlayWithFakePlayer, gets a single playTheTiger call at the moment counter
			// reaches zero.
			if(MODECONSTANTS.isTwoPlayerGame)
			{
				if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.TIGER)
				{
					if(counter>0)
					{
						counter--;
					}
					if(counter==0){
						playTheTiger();
					}
				}
				else if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM==MODECONSTANTS.TIGER)
				{
					if(counter>0)
					{
						counter--;
						if(counter==0)
						{
							playTheTiger();
						}
					}
				}
			}
			else if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.TIGER || MODECONSTANTS.isOfflineTwoplayergame)
			{	
				// Offline human tigers wait for no countdown; playTheTiger itself decides between
				// click handling and the AI.
				playTheTiger();
			}
			else
			{
				if(counter>0)
				{
					counter--;
					if(counter==0)
					{
						playTheTiger();
					}
				}
			}
			
			objGt.blinkTheTurnText();
			break;
		}//end 4
		}//end switch
		
		// A click on the board background or on any board piece closes an open chat panel.
		if(UICamera.selectedObject!=null){
			if(UICamera.selectedObject.name.Equals("UI Root") || UICamera.selectedObject.name.Contains("SpotObject") || UICamera.selectedObject.name.Contains("Tiger") || UICamera.selectedObject.name.Contains("Goat"))
			{
				if(objGt.objChatPanel.activeSelf){
					objGt.hideTheChatPanel();
				}
			}
		}
	}//end of update
	//=============================================//
	//=============================================//
	
	public void restartTheGame()
	{
		// The teams and the online flag are read before the reset and written back after it, so
		// whatever the reset touches, a restart keeps the same sides and kind of game.
		int tempMyteam = MODECONSTANTS.MY_TEAM;
		int tempYourTeam=MODECONSTANTS.YOUR_TEAM;
		bool tempIsTwoPlayerGame=MODECONSTANTS.isTwoPlayerGame;
		resetToInitialPosition();
		MODECONSTANTS.MY_TEAM=tempMyteam;
		MODECONSTANTS.YOUR_TEAM=tempYourTeam;
		MODECONSTANTS.isTwoPlayerGame=tempIsTwoPlayerGame;
	}
	
	/// <summary>
	/// Puts a goat on an empty spot during placing, then hands the turn to the tigers; an occupied
	/// spot does nothing. With the buy-back power-up active it re-enters the first inactive goat
	/// among the first noofgoats and leaves goatPlacingIndex alone; otherwise it uses the next
	/// unplaced goat.
	/// </summary>
	private void placeTheAllGoat(int spotPosIndex)
	{
		if(spot[spotPosIndex]==MODECONSTANTS.EMPTY)
		{	
			if(objGt.powerupsIndex==MODECONSTANTS.POWERUP_BUY_GOATS){
				int tempBoughtGoatIndex= -1;
				// Inactive goats are the captured ones and the ones not yet placed; the lowest
				// index wins.
				for(int i=0;i<noofgoats;i++)
				{
					if(!goats[i].activeSelf)
					{
						tempBoughtGoatIndex=i;
						break;
						
					}
				}
				// -1 stops the turn timer until checkTheGameover restarts it at 0.
				objGt.counterToTurnTimer=-1;
				
				goats[tempBoughtGoatIndex].transform.localPosition = spotXYZ[spotPosIndex];
				goats[tempBoughtGoatIndex].transform.localScale=new Vector3(1, 1, 1);
				goats[tempBoughtGoatIndex].GetComponent<UISprite>().alpha=1;
				goats[tempBoughtGoatIndex].SetActive(true);
				goats[tempBoughtGoatIndex].GetComponent<GoatProperties>().positionInBoard = spotPosIndex;
				spot[spotPosIndex]=MODECONSTANTS.GOAT;
				onboardGoats++;
				
				// Goats left counts unplaced goats only: after three normal placements it shows 15
				// - 3 = 12.
				objGt.goatsLeftLabel.text=""+(noofgoats-goatPlacingIndex);
				
				// counter sets how many update calls pass before the tigers act: 50 to 299 against
				// an isPlayWithFakePlayer tiger, 30 online, 50 to 199 when MY_TEAM is the goat;
				// Random.Range with ints excludes the upper bound. In the remaining cases the old
				// value stays.
				if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM==MODECONSTANTS.TIGER){
					counter=Random.Range(50,300);
				}
				else if(MODECONSTANTS.isTwoPlayerGame){
					
					counter=30;
				}
				else if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.GOAT){
					counter=Random.Range(50, 200);
				}
				
				objGt.enableThePowerUpButtons();
				// PLAY_MODE 4 gives the turn to the tigers; the power-up buttons are then disabled
				// for a goat player and enabled for a tiger player.
				MODECONSTANTS.PLAY_MODE=4;
				if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.GOAT){
					
					objGt.disableThePowerUpButtons(-1);
				}
				else{
					objGt.enableThePowerUpButtons();
				}
				// If a power-up prompt is showing, it is cleared and the new goat is tinted red
				// and scales in from fromScale1p3 to mark it; otherwise it simply scales in over
				// 0.2 seconds.
				if(objGt.powerUpmsg.spriteName.Equals("moreMeatText")||objGt.powerUpmsg.spriteName.Equals("selectaSpotToPlaceGoatText"))
				{
					objGt.powerUpmsg.spriteName="empty";
					goats[tempBoughtGoatIndex].GetComponent<UISprite>().color=colorRed;
					iTween.ScaleFrom(goats[tempBoughtGoatIndex],iTween.Hash("scale",MainMenu.instance.animScript.fromScale1p3,"islocal",true,"x",0f,"y",0f,"z",0f,"time",0.2f));
				}
				else{
					
					iTween.ScaleFrom(goats[tempBoughtGoatIndex],iTween.Hash("islocal",true,"x",0f,"y",0f,"z",0f,"time",0.2f));
				}
				if(SoundController.instance!=null){
					SoundController.instance.playButtonSnd();
				}
				
				// Only the goat player's own placements add to nooftakenmoves.
				if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.GOAT)//This is to check if the game was going to take about the player in PM:12	
				{
					MODECONSTANTS.nooftakenmoves++;
				}
				checkTheGameover();
				// Resetting powerupsIndex ends the buy-back, so the next placement takes the next
				// goat by goatPlacingIndex again.
				objGt.powerupsIndex=0;
			}	
			else
			{
				objGt.counterToTurnTimer=-1;
				goats[goatPlacingIndex].transform.localPosition = spotXYZ[spotPosIndex];
				goats[goatPlacingIndex].SetActive(true);
				goats[goatPlacingIndex].GetComponent<GoatProperties>().positionInBoard = spotPosIndex;
				spot[spotPosIndex]=MODECONSTANTS.GOAT;
				onboardGoats++;
				// Advanced only in this branch, so goatPlacingIndex counts placements from the
				// supply, and reaching noofgoats ends the placing phase in OnTigerTweenFinished.
				goatPlacingIndex=goatPlacingIndex+1;
				
				objGt.goatsLeftLabel.text=""+(noofgoats-goatPlacingIndex);
				
				if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM==MODECONSTANTS.TIGER)
				{
					counter=Random.Range(50,300);
				}
				else if(MODECONSTANTS.isTwoPlayerGame)
				{
					counter=30;
				}
				else if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.GOAT)
				{
					counter=Random.Range(50,200);
				}
				
				objGt.enableThePowerUpButtons();
				MODECONSTANTS.PLAY_MODE=4;
				
				if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.GOAT){
					objGt.disableThePowerUpButtons(-1);
				}
				else{
					objGt.enableThePowerUpButtons();
				}
				
				
				if(objGt.powerUpmsg.spriteName.Equals("moreMeatText")||objGt.powerUpmsg.spriteName.Equals("selectaSpotToPlaceGoatText"))
				{
					objGt.powerUpmsg.spriteName="empty";
					// goatPlacingIndex was already advanced, so the goat just placed is at
					// goatPlacingIndex - 1.
					goats[(goatPlacingIndex-1)].GetComponent<UISprite>().color=colorRed;
					iTween.ScaleFrom(goats[(goatPlacingIndex-1)],iTween.Hash("scale",MainMenu.instance.animScript.fromScale1p3,"islocal",true,"x",0f,"y",0f,"z",0f,"time",0.2f));
				}
				else{
					iTween.ScaleFrom(goats[(goatPlacingIndex-1)],iTween.Hash("islocal",true,"x",0f,"y",0f,"z",0f,"time",0.2f));
				}
				if(SoundController.instance!=null){
					SoundController.instance.playButtonSnd();
				}
				
				if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.GOAT)//This is to check if the game was going to take about the player in PM:12
				{
					MODECONSTANTS.nooftakenmoves++;
				}
				checkTheGameover();
			}
		}
	}//end of placeTheGoat

	/// <summary>
	/// Moves the selected goat one step to toPosition and returns whether it did. The target must
	/// be a goatSpotLinks neighbour of fromPosition, which selectTheGoat set, and the pair must
	/// pass isRepeatedMovesExceeded with a limit of 2; on success counter is reset to 50.
	/// </summary>
	private bool placeTheGoat(int tempToPosition)
	{
		bool isValidPlace=false;
		toPosition=tempToPosition;
		for(byte i=0;i<4;i++)
		{
			if(goatSpotLinks[ fromPosition,i ]==toPosition && !objGt.isRepeatedMovesExceeded(fromPosition,toPosition,2))
			{
				fromPosition=goats[selectedGoatIndex].GetComponent<GoatProperties>().positionInBoard;//Gets the Original Goat position
				goats[selectedGoatIndex].SetActive(true);
				goats[selectedGoatIndex].GetComponent<GoatProperties>().positionInBoard = toPosition;
				
				spot[fromPosition]=MODECONSTANTS.EMPTY;
				spot[toPosition]=MODECONSTANTS.GOAT;
				
				counter=50;
				
				moveTheGoat(selectedGoatIndex, toPosition);
				
				// moveTheGoat clears the spot at the goat's recorded position, which already
				// equals toPosition here, so both writes are repeated after the call to leave the
				// goat marked on its new spot and its old spot empty.
				spot[fromPosition]=MODECONSTANTS.EMPTY;
				spot[toPosition]=MODECONSTANTS.GOAT;
				isValidPlace=true;
				break;
			}
		}
		
		return isValidPlace;
		
	}
	/// <summary>
	/// Marks a tiger as selected: a different previously selected tiger is shown again with the
	/// ring's rotation, fromPosition becomes the new tiger's spot, and the selection ring moves
	/// there and takes its rotation. placeTheTiger depends on the fromPosition set here.
	/// </summary>
	private void selectTheTiger(int tempTigerIndex)
	{
		if(selectedTigerIndex > -1 && tempTigerIndex!= selectedTigerIndex)
		{
			tigers[selectedTigerIndex].SetActive(true);
			tigers[selectedTigerIndex].transform.rotation=tigerSelection.transform.rotation;
		}
		selectedTigerIndex=tempTigerIndex;
		fromPosition=tigers[selectedTigerIndex].GetComponent<TigerProperties>().positionInBoard;
		tigerSelection.SetActive(true);
		tigerSelection.transform.localPosition=spotXYZ[fromPosition];
		tigerSelection.transform.rotation=tigers[selectedTigerIndex].transform.rotation;
	}
	
	/// <summary>
	/// Goat counterpart of selectTheTiger; placeTheGoat and the received goat moves rely on the
	/// fromPosition set here.
	/// </summary>
	private void selectTheGoat(int tempGoatIndex)
	{
		if(selectedGoatIndex>-1){
			goats[selectedGoatIndex].SetActive(true);
		}
		selectedGoatIndex=tempGoatIndex;
		fromPosition=goats[selectedGoatIndex].GetComponent<GoatProperties>().positionInBoard;
		goatSelection.SetActive(true);
		goatSelection.transform.localPosition=spotXYZ[fromPosition];
	}
	
	/// <summary>
	/// Tries to move the selected tiger from fromPosition to an empty toPosition and returns
	/// whether it moved. With the leap power-up it first tries tigerLeapLinks; failing that, a
	/// one-step move along goatSpotLinks; failing that, a jump listed in tigerSpotLinks over a
	/// goat, which captures it. Steps and jumps must then pass the repeat check before anything on
	/// the board changes.
	/// </summary>
	private bool placeTheTiger(int tempToPosition)
	{
		toPosition=tempToPosition;
		int killedGoatIndex = -1;
		bool isValidPlace=false;
		
		
		// An occupied target is refused before any table lookup.
		if(spot[toPosition]!= MODECONSTANTS.EMPTY)
		{
			return isValidPlace;
		}
		if(objGt.powerupsIndex==MODECONSTANTS.POWERUP_TIGER_LEAP){
			for(int i=0;i<4;i++)
			{
				//For hop...
				if(tigerLeapLinks[fromPosition,i]==toPosition)
				{
					
					if(spot[toPosition]==MODECONSTANTS.EMPTY)
					{
						tigers[selectedTigerIndex].SetActive(true);
						tigers[selectedTigerIndex].GetComponent<TigerProperties>().positionInBoard = toPosition;
						spot[fromPosition]=MODECONSTANTS.EMPTY;
						spot[toPosition]=MODECONSTANTS.TIGER;
						
						counter=50;
						
						moveTheTiger(selectedTigerIndex, toPosition);
						// Repeated after moveTheTiger for the same reason as in placeTheGoat,
						// since the call clears the spot at the tiger's already updated position;
						// the leap power-up is used up here.
						spot[fromPosition]=MODECONSTANTS.EMPTY;
						spot[toPosition]=MODECONSTANTS.TIGER;
						objGt.powerupsIndex=0;
						isValidPlace = true;
					}
					
					break;
				}//end of tigerLeapLinks condition
			}//end of for
		}//end of leap condition
		
		// Plain step: the target must be a neighbour; the emptiness test repeats the one above.
		if(!isValidPlace)
		{
			byte i;
			for(i=0;i<4;i++)
			{
				//For move...
				if(goatSpotLinks[fromPosition,i]==toPosition)
				{
					if(goatSpotLinks[fromPosition,i]>-1 && (spot[goatSpotLinks[fromPosition,i]]==MODECONSTANTS.EMPTY ))
					{
						isValidPlace=true;
					}
					break;
				}
			}
			if(!isValidPlace)
			{
				// Jump: the target must be a landing spot in tigerSpotLinks; the jumped spot is
				// then found as a common neighbour of both ends.
				for( i=0;i<4;i++)
				{
					//For hunt...
					if(tigerSpotLinks[fromPosition,i]==toPosition)
					{
						fromPosition=tigers[selectedTigerIndex].GetComponent<TigerProperties>().positionInBoard;
						for(byte j=0;j<4;j++)
						{
							for(byte k=0;k<4;k++)
							{
								// Only neighbours above 0 count, because spots 3 and 5 share both
								// 0 and 4 as neighbours while the jumped spot is 4. From 10 to 12
								// the neighbour rows {2, 9, 18, 11} and {4, 11, 20, 13} meet at
								// 11.
								if(goatSpotLinks[fromPosition,j]>0 && goatSpotLinks[toPosition,k]>0 && goatSpotLinks[fromPosition,j]==goatSpotLinks[toPosition,k])
								{
									if(spot[goatSpotLinks[fromPosition,j]]==MODECONSTANTS.GOAT){
										// The goat is found by position; it is captured below,
										// once the move is allowed.
										for(byte m=0;m < goats.Length ; m++)
										{
											if(goats[m].GetComponent<GoatProperties>().positionInBoard==goatSpotLinks[fromPosition,j])
												
											{
												killedGoatIndex=m;
												break;
											}
											
										}
										isValidPlace=true;
									}
									// The first common neighbour decides, goat or not; pushing j
									// past its limit ends the search.
									j=25;
									i=10;
									break;
								}
							}
						}
						break;
					}
					
				}
			}
			
			
			if(isValidPlace)
			{
				// The total count of tiger moves from findNumberOfPossibleMoves is passed to the
				// repeat check.
				int noofpossiblemoves=findNumberOfPossibleMoves(MODECONSTANTS.TIGER);
				if(!objGt.isRepeatedMovesExceeded(fromPosition,toPosition,noofpossiblemoves))
				{
					if(killedGoatIndex != -1)
					{
						// The goat is hidden, its spot is freed, and the hunted count goes up.
						spot[goats[killedGoatIndex].GetComponent<GoatProperties>().positionInBoard]=MODECONSTANTS.EMPTY;
						goats[killedGoatIndex].GetComponent<GoatProperties>().positionInBoard = -1;
						goats[killedGoatIndex].SetActive(false);
						MODECONSTANTS.huntedgoats++;
						MainMenu.instance.animScript.showTheAnimofGoatCaptured(killedGoatIndex);
						objGt.uiLabelGoatsKilled.text=""+MODECONSTANTS.huntedgoats+"/"+MODECONSTANTS.HUN_TO_WIN;
						onboardGoats--;
					}
					tigers[selectedTigerIndex].SetActive(true);
					tigers[selectedTigerIndex].GetComponent<TigerProperties>().positionInBoard=toPosition;
					spot[fromPosition]=MODECONSTANTS.EMPTY;
					spot[toPosition]=MODECONSTANTS.TIGER;
					counter=50;
					moveTheTiger(selectedTigerIndex, toPosition);
					spot[fromPosition]=MODECONSTANTS.EMPTY;
					spot[toPosition]=MODECONSTANTS.TIGER;
				}
				else
				{
					isValidPlace=false;
					// A rejected repeat when the tigers have only one move left ends the game with
					// reason 1.
					if(noofpossiblemoves == 1)
					{
						objGt.gotoGameOverBy(1);
					}
				}
			}
		}
		
		
		
		return isValidPlace;
		
		
	}//end of PlaceTheTiger
	/// <summary>
	/// Counts every tiger step to an empty neighbour and every capture over an adjacent goat onto
	/// an empty spot, summed over all tigers; any type but TIGER gives 0. A tiger on 0 with 3 empty
	/// and a goat on 4 whose spot below, 12, is empty scores 2 for those two directions.
	/// </summary>
	public int findNumberOfPossibleMoves(int type)
	{
		int possibleMoves=0;
		if(type==MODECONSTANTS.TIGER)
		{
			for(int i=0;i<nooftigers;i++)
			{
				int tempTigerIndex=tigers[i].GetComponent<TigerProperties>().positionInBoard;
				for(int j=0;j<4;j++)
				{
					int moveIndex=goatSpotLinks[tempTigerIndex,j];
					if(moveIndex!=-1 && spot[moveIndex]==MODECONSTANTS.EMPTY)
					{
						possibleMoves=possibleMoves+1;
					}
					if(moveIndex!=-1 && spot[moveIndex]==MODECONSTANTS.GOAT)
					{
						// From spot 0 the jump carries on in column 2, from any other spot in the
						// same column j.
						int hitIndex=goatSpotLinks[moveIndex,((tempTigerIndex==0)?2:j)];
						if(hitIndex!=-1 && spot[hitIndex]==MODECONSTANTS.EMPTY)
						{
							possibleMoves=possibleMoves+1;
						}
					}
				}
				
			}//end of for
			return possibleMoves;
		}
		return 0;
	}
	
	
	/// <summary>
	/// Runs one tiger turn, either as click handling for a human tiger or as the AI. The AI
	/// shuffles the tiger order, captures if any tiger can, and otherwise tries ever looser move
	/// searches, holding back moves that would exceed the AI repeat limit as a last resort.
	/// </summary>
	private void playTheTiger(){
		// && binds tighter than ||, so clicks are handled in an offline two-player game, or when
		// the game is online or this player is the tiger, unless isPlayWithFakePlayer is set and
		// the opponent is the tiger.
		if(MODECONSTANTS.isOfflineTwoplayergame||(MODECONSTANTS.isTwoPlayerGame || MODECONSTANTS.MY_TEAM==MODECONSTANTS.TIGER)  && (!GooglePlayRTMScript.isPlayWithFakePlayer || MODECONSTANTS.YOUR_TEAM!=MODECONSTANTS.TIGER) )
		{
			if (Input.GetMouseButtonUp(0) && !objGt.isTigerAnim){
				// A click on a tiger selects it; online the selection is sent with tTP:-1 so the
				// other side selects too.
				if(UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[4])){
					if(MODECONSTANTS.isTwoPlayerGame){
						string dataToSend="PM:"+MODECONSTANTS.PLAY_MODE+",";
						objGt.tigerFromPosition=int.Parse(UICamera.selectedObject.tag);
						dataToSend+="tTI:"+objGt.tigerFromPosition+",";
						dataToSend+="tTP:"+(-1);
						GooglePlayRTMScript.sendTheData(dataToSend);
					}
					selectTheTiger(int.Parse(UICamera.selectedObject.tag));
				}
				else if(selectedTigerIndex>-1){
					if(UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[2])){
						int tempToPosition=int.Parse(UICamera.selectedObject.tag);
						if(MODECONSTANTS.isTwoPlayerGame){
							// A move is sent only if a tiger was selected and placeTheTiger
							// accepted it; the message then waits for a PM:13 acknowledgement.
							if(fromPosition!=-1 && placeTheTiger(tempToPosition)){
								string dataToSend="PM:"+MODECONSTANTS.PLAY_MODE+",";
								dataToSend+="tTI:"+objGt.tigerFromPosition+",";
								dataToSend+="tTP:"+tempToPosition;
								GooglePlayRTMScript.sendTheData(dataToSend);
								objGt.sentData=dataToSend;
								objGt.isWantAcknowledge=true;
								objGt.acknowledgeCounter=CONTROLLER.ackDelay;
							}
						}
						else{
							if(fromPosition!=-1){
								placeTheTiger(tempToPosition);
							}
							
						}
					}
				}
				else
				{
					// Clicking anything else clears the tiger selection and the shared positions.
					if(selectedTigerIndex>-1){
						tigers[selectedTigerIndex].SetActive(true);
					}
					tigerSelection.SetActive(false);
					selectedTigerIndex=-1;
					fromPosition=-1;
					toPosition=-1;
				}
			}
		}
		else
		{
			bool isHunted=false;
			
			int[] randindex={0,1,2};
			//randomize the tiger index..
			for (int c = 0; c < randindex.Length - 1; c++) {
				// Fisher-Yates shuffle of the three tiger indexes; randindex has three entries, so
				// this search assumes exactly three tigers.
				int rnd = c + UnityEngine.Random.Range(0, randindex.Length - c);
				int tmp = randindex[c]; randindex[c] = randindex[rnd]; randindex[rnd] = tmp;
			}
			
			// A capture is always preferred: the first tiger in shuffled order that has a goat to
			// jump takes it, and the move passes below are skipped.
			if(onboardGoats>0)
			{
				for(byte i=0; i<nooftigers;i++)
				{
					int tempIndex=randindex[i];
					tigerPositonInBoard=tigers[tempIndex].GetComponent<TigerProperties>().positionInBoard;
					int[] indexes=findHitPlace(tigerPositonInBoard);
					isHunted=(indexes[0]!=-1)?true:false;
					spotIndex=indexes[0];
					if(indexes[1]!=-1)
					{
						// findHitPlace returned {landing spot, goat spot}; the active goat
						// standing on that spot is hidden and its position set to -1.
						spot[indexes[1]]=MODECONSTANTS.EMPTY;//Goat is hunted so update the spot details array of the goat
						for(byte j=0; j < goats.Length ; j++)
						{
							if( goats[j].activeSelf && goats[j].GetComponent<GoatProperties>().positionInBoard == indexes[1] )
							{
								goats[j].GetComponent<GoatProperties>().positionInBoard = -1;
								goats[j].SetActive(false);
								
								MainMenu.instance.animScript.showTheAnimofGoatCaptured(j);
								break;
							}
						}
						
						MODECONSTANTS.huntedgoats++;
						
						objGt.uiLabelGoatsKilled.text=""+MODECONSTANTS.huntedgoats+"/"+MODECONSTANTS.HUN_TO_WIN;
						onboardGoats--;
						// selectTheTiger moves the ring to the start spot and sets fromPosition;
						// the tiger's position is set before moveTheTiger, whose spot clear is
						// then undone by marking spotIndex TIGER.
						selectTheTiger(tempIndex);
						tigers[tempIndex].GetComponent<TigerProperties>().positionInBoard = spotIndex;
						moveTheTiger(tempIndex,spotIndex);
						spot[spotIndex]=MODECONSTANTS.TIGER;//Placing the tiger in the move position 
						break;
						
					}//Goat hunted casee
				}
			}
			
			// A move that would exceed the AI repeat limit is remembered here instead of made; it
			// is played below only if no pass finds anything else.
			int backupMoveTiger = -1;
			int backupFromPosition = -1;
			int backupToPosition = -1;
			bool isBackupMove = false;
			if(!isHunted){
				for(byte i=0; i<nooftigers;i++)
				{
					int tempIndex=randindex[i];
					tigerPositonInBoard=tigers[tempIndex].GetComponent<TigerProperties>().positionInBoard;
					// Pass 1: a step that sets up a capture on the next turn, from findMove2.
					spotIndex=findMove2(tigerPositonInBoard);
					if(spotIndex!=-1)
					{
						if(objGt.isAIRepeatedMovesExceeded(tigerPositonInBoard, spotIndex)){
							backupMoveTiger = tempIndex;
							backupFromPosition = tigerPositonInBoard;
							backupToPosition = spotIndex;
							isBackupMove = true;
						}
						else{
							selectTheTiger(tempIndex);
							tigers[tempIndex].GetComponent<TigerProperties>().positionInBoard=spotIndex;
							moveTheTiger(tempIndex,spotIndex);
							spot[spotIndex]=MODECONSTANTS.TIGER;
							objGt.checkAIRepeatMoves(tigerPositonInBoard, spotIndex);
							backupToPosition = spotIndex;
							isBackupMove=false;
							break;
						}
					}
				}
				
				// Pass 2, run when pass 1 ended with nothing or only a held-back move: a step next
				// to a goat, from findMove.
				if(spotIndex == -1 || isBackupMove){
					for(byte i=0; i<nooftigers;i++)
					{
						int tempIndex=randindex[i];
						tigerPositonInBoard=tigers[tempIndex].GetComponent<TigerProperties>().positionInBoard;
						spotIndex=findMove(tigerPositonInBoard);
						if(spotIndex!=-1)
						{
							if(objGt.isAIRepeatedMovesExceeded(tigerPositonInBoard, spotIndex)){
								backupMoveTiger = tempIndex;
								backupFromPosition = tigerPositonInBoard;
								backupToPosition = spotIndex;
								isBackupMove = true;
							}
							else{
								selectTheTiger(tempIndex);
								tigers[tempIndex].GetComponent<TigerProperties>().positionInBoard=spotIndex;
								moveTheTiger(tempIndex,spotIndex);
								spot[spotIndex]=MODECONSTANTS.TIGER;
								objGt.checkAIRepeatMoves(tigerPositonInBoard, spotIndex);
								backupToPosition = spotIndex;
								isBackupMove=false;
								break;
							}
						}

					}
				}
				
				// Pass 3: any empty neighbour, from findTigerMove.
				if(spotIndex == -1 || isBackupMove )
				{
					for(byte i=0; i<nooftigers;i++)
					{
						int tempMoveTiger=randindex[i];
						tigerPositonInBoard=tigers[tempMoveTiger].GetComponent<TigerProperties>().positionInBoard;
						spotIndex=findTigerMove(tigerPositonInBoard);
						
						if(spotIndex!=-1)
						{
							int tempIndex=tempMoveTiger;
							
							if(objGt.isAIRepeatedMovesExceeded(tigerPositonInBoard, spotIndex)){
								backupMoveTiger = tempIndex;
								backupFromPosition = tigerPositonInBoard;
								backupToPosition = spotIndex;
								isBackupMove = true;
							}
							else{
								selectTheTiger(tempIndex);
								tigers[tempIndex].GetComponent<TigerProperties>().positionInBoard=spotIndex;
								spot[spotIndex]=MODECONSTANTS.TIGER;
								
								moveTheTiger(tempIndex,spotIndex);
								spot[spotIndex]=MODECONSTANTS.TIGER;
								objGt.checkAIRepeatMoves(tigerPositonInBoard, spotIndex);
								backupToPosition = spotIndex;
								isBackupMove=false;
								break;
							}
						}
					}//for
				}//If still not able to move to a forward place
				
				// Only a held-back repeat remains: with a single tiger move on the whole board the
				// game ends with reason 4, otherwise the repeat is played anyway.
				if(isBackupMove){
					int noofpossiblemoves=findNumberOfPossibleMoves(MODECONSTANTS.TIGER);
					if(noofpossiblemoves == 1)
					{
						objGt.gotoGameOverBy(4);
					}
					else{
						selectTheTiger(backupMoveTiger);
						tigers[backupMoveTiger].GetComponent<TigerProperties>().positionInBoard=backupToPosition;
						moveTheTiger(backupMoveTiger,backupToPosition);
						spot[backupToPosition]=MODECONSTANTS.TIGER;
						objGt.checkAIRepeatMoves(backupFromPosition,backupToPosition);
						tigerPositonInBoard=backupFromPosition;
					}
				}
			}//End If not hunted
			
			
			// && binds tighter than ||, so HUN_TO_WIN captures alone set GAME_MODE 8.
			if(isBackupMove && backupToPosition==-1 && goatPlacingIndex==noofgoats || MODECONSTANTS.huntedgoats==MODECONSTANTS.HUN_TO_WIN)
			{
				MODECONSTANTS.GAME_MODE=8;
				counter=15;
			}
			
			else{
				// tigerPositonInBoard holds the start spot of the tiger that moved, the backup
				// start having been copied into it; clearing it and re-marking every tiger's
				// current spot leaves spot matching the pieces, and also restores a spot cleared
				// when no tiger moved.
				spot[tigerPositonInBoard]=MODECONSTANTS.EMPTY;
				for(byte i=0; i<nooftigers;i++)
				{
					int tempIndex=tigers[i].GetComponent<TigerProperties>().positionInBoard;
					spot[tempIndex]=MODECONSTANTS.TIGER;
				}
			}
		}
	}//End playTheTiger
	
	
	/// <summary>
	/// Buy-back power-up: during a goat phase with at least one capture, returns one captured goat
	/// to the supply and switches to placing, where placeTheAllGoat sees POWERUP_BUY_GOATS and
	/// re-enters an inactive goat. Any selection is dropped.
	/// </summary>
	public void powerUpToBuyBackGoats(){
		if(MODECONSTANTS.huntedgoats > 0){
			if(MODECONSTANTS.PLAY_MODE==2 || MODECONSTANTS.PLAY_MODE==3){
				objGt.powerupsIndex= MODECONSTANTS.POWERUP_BUY_GOATS;
				MODECONSTANTS.huntedgoats--;
				objGt.uiLabelGoatsKilled.text=""+MODECONSTANTS.huntedgoats+"/"+MODECONSTANTS.HUN_TO_WIN;
				objGt.goatsLeftWidget.gameObject.SetActive(true);
				// Counts goats neither lost nor on the board: with 15 goats, 2 captured and 10 on
				// board, the decrement leaves 1 and the label shows 15 - 1 - 10 = 4.
				objGt.goatsLeftLabel.text=""+(noofgoats-MODECONSTANTS.huntedgoats-onboardGoats);
				goatSelection.SetActive(false);
				tigerSelection.SetActive(false);
				selectedGoatIndex=-1;
				selectedTigerIndex=-1;
				toPosition=-1;
				
				MODECONSTANTS.PLAY_MODE=2;
				
			}
		}
	}
	
	/// <summary>
	/// Shows a suggested move by animating it, without changing the board. For the goat player it
	/// uses findMoveforGoat, which also shifts lastMoves; for the tiger player it follows the AI's
	/// order of capture, findMove2, findMove and findTigerMove, but in fixed tiger order and
	/// without repeat checks.
	/// </summary>
	public void powerUpToHint()
	{
		if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.GOAT){
			int tempIndex=findMoveforGoat();
			if(tempIndex!= -1){
				animateGoatHint(aiSelectedGoatIndex,tempIndex);
			}
		}
		else{
			bool isHunted=false;
			
			// A capture hint comes first; indexes[0] is the landing spot and indexes[1] the goat's
			// spot.
			if(onboardGoats>0)
			{
				for(byte tempIndex=0; tempIndex<nooftigers;tempIndex++)
				{
					tigerPositonInBoard=tigers[tempIndex].GetComponent<TigerProperties>().positionInBoard;
					int[] indexes=findHitPlace(tigerPositonInBoard);
					isHunted=(indexes[0]!=-1)?true:false;
					spotIndex=indexes[0];
					if(indexes[1]!=-1)
					{
						selectedTigerIndex=tempIndex;
						animateTigerHint(tempIndex,indexes[0],indexes[1]);
						break;
						
					}//Goat hunted casee
				}
			}
			if(!isHunted){
				for(int j=0; j<nooftigers;j++)
				{
					tigerPositonInBoard=tigers[j].GetComponent<TigerProperties>().positionInBoard;
					spotIndex=findMove2(tigerPositonInBoard);
					if(spotIndex!=-1)
					{
						selectedTigerIndex=j;
						animateTigerHint(j,spotIndex,-1);
						break;
					}
				}
				
				if(spotIndex==-1)
				{
					for(byte j=0; j<nooftigers;j++)
					{
						tigerPositonInBoard=tigers[j].GetComponent<TigerProperties>().positionInBoard;
						spotIndex=findMove(tigerPositonInBoard);
						if(spotIndex!=-1)
						{
							selectedTigerIndex=j;
							animateTigerHint(j,spotIndex,-1);
							break;
						}
					}
				}
				
				if(spotIndex==-1){
					// The last pass scans the tigers forward or backward at random; 2 - j assumes
					// three tigers.
					bool ascendingOrDescending=(Random.Range(0,2)==0)?true:false;
					for(int j=0; j<nooftigers;j++)
					{
						tigerPositonInBoard=tigers[(ascendingOrDescending)?j:(2-j)].GetComponent<TigerProperties>().positionInBoard;
						spotIndex=findTigerMove(tigerPositonInBoard);
						if(spotIndex!=-1)
						{
							int tempIndex=(ascendingOrDescending)?j:(2-j);
							selectedTigerIndex=tempIndex;
							animateTigerHint(tempIndex,spotIndex,-1);
							break;
						}
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// Slides a tiger to its suggested spot three times. iTween sends the completion by name to
	/// objGt's game object with the start position as parameter, and OnHintTigerTweenCompleted
	/// snaps the piece back and starts the next slide.
	/// </summary>
	public void animateTigerHint(int source,int destination,int goat){
		aiSelectedTigerIndex=source;
		objGt.animHintRepeatCount=3;
		Vector3 temp=tigers[source].transform.localPosition;
		iTween.MoveTo(tigers[source],iTween.Hash("position" , spotXYZ[destination] ,"islocal",true,"time", 0.7f , "oncomplete", "OnHintTigerTweenCompleted" , 
		              "oncompletetarget",  objGt.gameObject ,
		              "oncompleteparams" , temp ));
		
	}
	
	/// <summary>
	/// vals is the start position while the piece sits at the destination: it snaps back to vals
	/// and, while repeats remain and it is still the tiger turn, slides to the destination again
	/// after 0.3 seconds. From 3 the count goes 2, 1, 0, so the slide plays three times and the
	/// piece ends on its real spot.
	/// </summary>
	public void OnHintTigerTweenCompleted(object vals){
		Vector3 temp=tigers[aiSelectedTigerIndex].transform.localPosition;
		tigers[aiSelectedTigerIndex].transform.localPosition=(Vector3)vals;
		objGt.animHintRepeatCount--;
		if(objGt.animHintRepeatCount>0 && MODECONSTANTS.PLAY_MODE==4){
			
			iTween.MoveTo(tigers[aiSelectedTigerIndex],iTween.Hash("position" , temp ,"islocal",true,"time", 0.7f , "delay" , 0.3f , "oncomplete", "OnHintTigerTweenCompleted" , 
			                                                       "oncompletetarget",  objGt.gameObject ,
			                                                       "oncompleteparams" , vals ));     
			
		}
		else{
			objGt.animHintRepeatCount=0;
		}
	}
	
	
	/// <summary>
	/// Goat counterpart of animateTigerHint; the callback moves goats[aiSelectedGoatIndex], so
	/// source must be that index.
	/// </summary>
	public void animateGoatHint(int source,int destination){
		objGt.animHintRepeatCount=3;
		Vector3 temp=goats[source].transform.localPosition;
		iTween.MoveTo(goats[source],iTween.Hash("position" , spotXYZ[destination] ,"islocal",true,"time", 0.7f , "oncomplete", "OnHintGoatTweenCompleted" , 
		              "oncompletetarget",  objGt.gameObject ,
		              "oncompleteparams" , temp ));
		
	}
	
	/// <summary>
	/// Same as OnHintTigerTweenCompleted, but repeats only while PLAY_MODE is 3.
	/// </summary>
	public void OnHintGoatTweenCompleted(object vals){
		Vector3 temp=goats[aiSelectedGoatIndex].transform.localPosition;
		goats[aiSelectedGoatIndex].transform.localPosition=(Vector3)vals;
		objGt.animHintRepeatCount--;
		if(objGt.animHintRepeatCount>0 && MODECONSTANTS.PLAY_MODE==3){
			
			iTween.MoveTo(goats[aiSelectedGoatIndex],iTween.Hash("position" , temp ,"islocal",true,"time", 0.7f , "delay" , 0.3f , "oncomplete", "OnHintGoatTweenCompleted" , 
			                                                     "oncompletetarget",  objGt.gameObject ,
			                                                     "oncompleteparams" , vals ));     
			
		}
		else{
			objGt.animHintRepeatCount=0;
		}
	}
	
	
	/// <summary>
	/// Counts tigers that can neither step to an empty neighbour nor jump a goat, and refreshes the
	/// cornered label with a bounce when that count changes.
	/// </summary>
	private void findTigerCornered()
	{
		
		// Starts at nooftigers and subtracts one for each tiger with at least one option: with
		// tigers on 0, 4 and 5 and spot 3 empty, the tigers on 0 and 4 can step to 3, so if the
		// tiger on 5 is stuck the count is 1.
		int nooftigersCornered= nooftigers ;
		for(int i=0;i<nooftigers;i++)
		{
			tigerPositonInBoard=tigers[i].GetComponent<TigerProperties>().positionInBoard;
			for(byte j=0;j<4;j++)
			{
				int tempIndex=goatSpotLinks[tigerPositonInBoard,j];
				if(tempIndex>-1)
				{
					// From spot 0 a jump goes on in direction 2, as in findNumberOfPossibleMoves.
					int tempIndex1=goatSpotLinks[tempIndex,((tigerPositonInBoard==0)?2:j)];
					if(spot[tempIndex]==MODECONSTANTS.EMPTY || (tempIndex1>-1 && spot[tempIndex]==MODECONSTANTS.GOAT && spot[tempIndex1]==MODECONSTANTS.EMPTY))
					{
						nooftigersCornered=nooftigersCornered-1;
						break;
					}
				}
			}
		}
		if(MODECONSTANTS.nooftigersCornered!=nooftigersCornered)
		{
			MODECONSTANTS.nooftigersCornered=(byte)nooftigersCornered;
			objGt.tigersCorneredLabel.text=""+MODECONSTANTS.nooftigersCornered+"/"+nooftigers;
			MainMenu.instance.animScript.playTheAnimationByScaleWithBounce(objGt.objTigersCornered,0);
		}
	}
	
	/// <summary>
	/// Sets GAME_MODE 8 when no tiger can step or capture, when HUN_TO_WIN goats are taken, or,
	/// during goat moving, when findMoveforGoat finds no goat move; otherwise restarts the turn
	/// timer at 61 on whichever side's timer is showing. Callers set PLAY_MODE to the next phase
	/// before calling it, since the goat test runs only in phase 3.
	/// </summary>
	private void checkTheGameover()
	{
		// Stays true only if every direction of every tiger is blocked; the first free step or
		// capture ends both loops by pushing i to nooftigers.
		bool isGameover=true;
		for(int i=0;i<nooftigers;i++)
		{
			int tigerposition=tigers[i].GetComponent<TigerProperties>().positionInBoard;
			for(byte j=0;j<4;j++)
			{
				if(goatSpotLinks[tigerposition,j]>-1 && spot[goatSpotLinks[tigerposition,j]]==MODECONSTANTS.EMPTY)
				{
					isGameover=false;
					i=nooftigers;
					break;
				}
				var indexes = findHitPlace(tigerposition);
				if(indexes[0]!=-1)
				{
					isGameover=false;
					i=nooftigers;
					break;
				}
				
			}
		}
		
		int goatIndex =0;
		// goatIndex stays 0 outside phase 3, so the goat-blocked test cannot fire while placing or
		// on the tiger turn.
		if(MODECONSTANTS.PLAY_MODE==3){
			goatIndex=findMoveforGoat();
			if(goatIndex==-1){
				objGt.isGameOverByGoatBlocked=true; // This is used to check gameover is by Goat blocked
			}
		}//Check for the goat can move or not
		
		if(isGameover || MODECONSTANTS.huntedgoats==MODECONSTANTS.HUN_TO_WIN || goatIndex==-1)
		{
			MODECONSTANTS.GAME_MODE=8;
		}
		
		// Runs whether or not the game ended, so the cornered count is always refreshed.
		findTigerCornered();
		if(MODECONSTANTS.GAME_MODE != 8)
		{
			objGt.counterToTurnTimer=0;//Start the counter for turn-time
			objGt.timeLeft=61;
			if(objGt.objPlayerOrangeRoundRect.gameObject.activeSelf){
				
				objGt.myTimerLabel.gameObject.SetActive(true);
			}
			else{ 
				
				objGt.opponentTimerLabel.gameObject.SetActive(true);
			}
		}
		
	}//end of gameover
	/// <summary>
	/// Returns {landing spot, goat spot} for the first capture a tiger on index can make, or {-1,
	/// -1} when it has none.
	/// </summary>
	private int[] findHitPlace(int index)
	{
		int temp;
		// From the apex every jump continues in column 2: tiger on 0 and goat on 4 land on
		// goatSpotLinks[4, 2] = 12.
		if(index==0)
		{
			for (byte i = 0; i < 4; i++) 
			{
				temp=goatSpotLinks[index,i];
				if( temp !=-1 && spot[temp] == MODECONSTANTS.GOAT && goatSpotLinks[temp,2]!=-1 && spot[goatSpotLinks[temp,2]]==MODECONSTANTS.EMPTY)
				{
					return new int[]{goatSpotLinks[temp,2],temp};
				}
			}
		}
		else
		{
			for (byte i = 0; i < 4; i++) {
				temp=goatSpotLinks[index,i];
				// Elsewhere the jump continues in the same column: from 10 over 11 (column 3) to
				// goatSpotLinks[11, 3] = 12; a goat on spot 0 is never jumped here.
				if( temp !=-1 && spot[temp] == MODECONSTANTS.GOAT && temp!=0 && goatSpotLinks[temp,i]!=-1 && spot[goatSpotLinks[temp,i]]==MODECONSTANTS.EMPTY) 
				{
					return new int[]{goatSpotLinks[temp,i],temp};//Goat position
				}
			}
		}
		return new int[]{-1,-1};
	}
	
	/// <summary>
	/// Finds a step that threatens a capture: an empty neighbour from which some goat can be jumped
	/// straight on next turn. A tiger on 9 with 10 empty, a goat on 11 and 12 empty gets 10 when
	/// spots 1 and 17 offer no such jump. Spot 0 is excluded as step, goat and landing, and a tiger
	/// on 0 always gets -1.
	/// </summary>
	private int findMove2(int index)
	{
		if(index>0)
		{
			for (byte i = 0; i < 4; i++) 
			{
				int temp=goatSpotLinks[index,i];
				if( temp >0 && spot[temp] == MODECONSTANTS.EMPTY)
				{
					for (byte j = 0; j < 4; j++) {
						int hop=goatSpotLinks[temp,j];
						if( hop !=-1 && hop!=0 && spot[hop] == MODECONSTANTS.GOAT &&
						   goatSpotLinks[hop,j]!=-1 && goatSpotLinks[hop,j]!=0 && spot[goatSpotLinks[hop,j]]==MODECONSTANTS.EMPTY) 
						{
							return temp;
						}
						
					}
				}
			}
			
		}
		return -1;
	}
	
	
	/// <summary>
	/// Returns the first empty neighbour that has a goat, not on spot 0, in a column other than the
	/// one used to reach it: a tiger on 4 with 3 and 5 occupied, 12 empty and a goat on 11 (column
	/// 1 of 12, reached through column 2) gets 12.
	/// </summary>
	private int findMove(int index)//Move to empty spot next to goat but not facing another goat
	{
		if(index==0)
		{
			for (byte i = 0; i < 4; i++) 
			{
				
				int temp=goatSpotLinks[index,i];
				if( temp !=-1 && spot[temp] == MODECONSTANTS.EMPTY)
				{
					for (byte j = 0; j < 4; j++) {
						if(i!=j && goatSpotLinks[temp,j]>0 && spot[goatSpotLinks[temp,j]] == MODECONSTANTS.GOAT ) 
						{
							return temp;
						}
					}
				}
			}
		}
		else
		{
			for (byte i = 0; i < 4; i++) {
				int temp=goatSpotLinks[index,i];
				
				if( temp !=-1 && spot[temp] == MODECONSTANTS.EMPTY && temp!=0)
				{
					for (byte j = 0; j < 4; j++) {
						if(i!=j && goatSpotLinks[temp,j]>0 && spot[goatSpotLinks[temp,j]] == MODECONSTANTS.GOAT )
						{
							return temp;
						}
					}
				}
			}
		}
		
		return -1;
	}
	
	
	/// <summary>
	/// Returns any empty neighbour, scanning the four columns forward or backward at random, or -1
	/// when the tiger cannot step.
	/// </summary>
	private int findTigerMove(int tigerPositonInBoard)
	{
		int temp;
		bool ascendingOrDescending=(Random.Range(0,2)==0)?true:false;//true:ASCENDING, false:DESCENDING
		for (byte j = 0; j < 4; j++) {
			temp=goatSpotLinks[tigerPositonInBoard,(ascendingOrDescending)?j:(3-j)];
			if( temp !=-1 && spot[temp] == MODECONSTANTS.EMPTY )
			{
				return temp;
			}
		}
		return -1;
	}

	
	/// <summary>
	/// Starts the goat's slide and updates bookkeeping: flags the animation, stops the turn timer,
	/// clears the spot at the goat's recorded position and records tempToPosition, so callers that
	/// already set positionInBoard must mark the destination again afterwards. When the goat side
	/// is the opponent played locally, the slide waits 0.3 seconds and the path particles start 0.3
	/// seconds later; otherwise both start at once.
	/// </summary>
	private void moveTheGoat(int tempSelectedGoatIndex, int tempToPosition)
	{
		objGt.isGoatAnim=true;
		if(SoundController.instance!=null){
			SoundController.instance.PlaySound(2);
		}
		objGt.counterToTurnTimer=-1;//reset the counter for turn-time
		goats[tempSelectedGoatIndex].SetActive(true);
		
		if(GooglePlayRTMScript.isPlayWithFakePlayer || !MODECONSTANTS.isTwoPlayerGame)
		{
			if(MODECONSTANTS.YOUR_TEAM==MODECONSTANTS.GOAT && !MODECONSTANTS.isOfflineTwoplayergame){
				iTween.MoveTo(goats[tempSelectedGoatIndex],iTween.Hash("position" , spotXYZ[tempToPosition] ,"islocal",true,"time", 0.2f,"delay",0.3f , "easetype", iTween.EaseType.easeInSine, "oncomplete", "OnGoatTweenFinished" , 
				                                            "oncompletetarget",  objGt.gameObject ));
				MainMenu.instance.objGoatsAndTiger.Invoke("setTheGoatPathParticles",0.3f);
			}
			else {
				iTween.MoveTo(goats[tempSelectedGoatIndex],iTween.Hash("position" , spotXYZ[tempToPosition] ,"islocal",true,"time", 0.2f,"delay",0f , "easetype", iTween.EaseType.easeInSine, "oncomplete", "OnGoatTweenFinished" , 
				                                            "oncompletetarget",  objGt.gameObject ));
				MainMenu.instance.objGoatsAndTiger.setTheGoatPathParticles();
			}
		}
		else{
			iTween.MoveTo(goats[tempSelectedGoatIndex],iTween.Hash("position" , spotXYZ[tempToPosition] ,"islocal",true,"time", 0.2f,"delay",0.0f , "easetype", iTween.EaseType.easeInSine, "oncomplete", "OnGoatTweenFinished" , 
			                                              "oncompletetarget",  objGt.gameObject ));
			MainMenu.instance.objGoatsAndTiger.setTheGoatPathParticles();
		}
		
		spot[goats[tempSelectedGoatIndex].GetComponent<GoatProperties>().positionInBoard]=MODECONSTANTS.EMPTY;
		goats[tempSelectedGoatIndex].GetComponent<GoatProperties>().positionInBoard = tempToPosition;
		counter=50;//To block further action from the player
		if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.GOAT)//This is to check if the game was going to take about the player in PM:12
		{
			MODECONSTANTS.nooftakenmoves++;
		}
		// If this scene is not active and other scene is active ,So call the method manually.
		if(!MainMenu.instance.obj_GamePlay.activeSelf){
			OnGoatTweenFinished();
		}
	}
	/// <summary>
	/// Tween callback, delivered by name to objGt's game object. Unless the game is over it passes
	/// fromPosition and toPosition to checkRepeatMoves, clears selections, sets the delay before
	/// the tigers act (10 online here, against 30 after a placement) and gives the turn to the
	/// tigers before checking for game over.
	/// </summary>
	public void OnGoatTweenFinished() 
	{
		if(objGt.objTempParticles!=null){
			NGUITools.Destroy(objGt.objTempParticles);
		}
		if(MODECONSTANTS.GAME_MODE != 8)
		{
			objGt.checkRepeatMoves(fromPosition,toPosition);
			goatSelection.SetActive(false);
			tigerSelection.SetActive(false);
			selectedGoatIndex=-1;
			selectedTigerIndex=-1;
			
			if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM==MODECONSTANTS.TIGER){
				counter=Random.Range(50,300);
			}
			else if(MODECONSTANTS.isTwoPlayerGame){
				counter=10;
			}
			else if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.GOAT){
				counter=Random.Range(50,200);
			}
			MODECONSTANTS.PLAY_MODE=4;//For tiger moves
			checkTheGameover();
		}
	}//end of OnGoatTweenComplete
	
	
	/// <summary>
	/// Tiger counterpart of moveTheGoat with the same spot clear and position update, so callers
	/// re-mark the destination. The move sound is skipped once while isGoatHunted is set, and the
	/// flag is cleared either way.
	/// </summary>
	private void moveTheTiger(int tempSelectedTigerIndex, int tempToPosition)//This value is used in both tiger animation and goat  animation.
	{
		objGt.isTigerAnim=true;
		if(!MODECONSTANTS.isGoatHunted && SoundController.instance!=null){
			SoundController.instance.PlaySound(3);
		}
		MODECONSTANTS.isGoatHunted=false;
		
		objGt.counterToTurnTimer=-1;//reset the counter for turn-time
		tigers[tempSelectedTigerIndex].SetActive(true);
		
		if(GooglePlayRTMScript.isPlayWithFakePlayer || !MODECONSTANTS.isTwoPlayerGame)
		{
			if(MODECONSTANTS.YOUR_TEAM==MODECONSTANTS.TIGER  && !MODECONSTANTS.isOfflineTwoplayergame){
				iTween.MoveTo(tigers[tempSelectedTigerIndex],iTween.Hash("position" , spotXYZ[tempToPosition] ,"islocal",true,"time", 0.2f , "easetype", iTween.EaseType.easeInSine, "delay",0.3f , "oncomplete", "OnTigerTweenFinished" , 
				                                               "oncompletetarget",  objGt.gameObject ));
				MainMenu.instance.objGoatsAndTiger.Invoke("setTheTigerPathParticles",0.3f);
			}
			else{
				iTween.MoveTo(tigers[tempSelectedTigerIndex],iTween.Hash("position" , spotXYZ[tempToPosition] ,"islocal",true,"time", 0.2f , "easetype", iTween.EaseType.easeInSine, "oncomplete", "OnTigerTweenFinished" , 
				                                               "oncompletetarget",  objGt.gameObject ));
				MainMenu.instance.objGoatsAndTiger.setTheTigerPathParticles();
			}
		}
		else{
			iTween.MoveTo(tigers[tempSelectedTigerIndex],iTween.Hash("position" , spotXYZ[tempToPosition] ,"islocal",true,"time", 0.2f , "easetype", iTween.EaseType.easeInSine, "oncomplete", "OnTigerTweenFinished" , 
			                                                 "oncompletetarget",  objGt.gameObject ));
			MainMenu.instance.objGoatsAndTiger.setTheTigerPathParticles();
		}
		
		spot[tigers[tempSelectedTigerIndex].GetComponent<TigerProperties>().positionInBoard]=MODECONSTANTS.EMPTY;
		
		tigers[tempSelectedTigerIndex].GetComponent<TigerProperties>().positionInBoard = tempToPosition;
		
		counter=50;//To block further action from the player
		if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.TIGER)//This is to check if the game was going to take about the player in PM:12	
		{
			MODECONSTANTS.nooftakenmoves++;
		}
		// If this scene is not active and other scene is active ,So call the method manually.
		if(!MainMenu.instance.obj_GamePlay.activeSelf){
			OnTigerTweenFinished();
		}
	}
	
	/// <summary>
	/// Tween callback for tigers. Unless the game is over it hands the turn back to the goats,
	/// placing while goatPlacingIndex is below noofgoats and moving otherwise.
	/// </summary>
	public void OnTigerTweenFinished()
	{
		if(objGt.objTempParticles!=null){
			NGUITools.Destroy(objGt.objTempParticles);
		}
		if(MODECONSTANTS.GAME_MODE != 8)
		{
			objGt.checkRepeatMoves(fromPosition,toPosition);
			goatSelection.SetActive(false);
			tigerSelection.SetActive(false);
			selectedGoatIndex=-1;
			selectedTigerIndex=-1;
			toPosition=-1;
			
			if(goatPlacingIndex<noofgoats)
			{
				MODECONSTANTS.PLAY_MODE=2;//Goat Place again
			}
			else
			{
				counter=20;//Counter for opponent move
				MODECONSTANTS.PLAY_MODE=3; //Goat's Move
			}
			// The mode-based delay overrides the 20 just set: 50 to 499 against an
			// isPlayWithFakePlayer goat, 20 online, 40 to 199 when MY_TEAM is the tiger.
			if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM==MODECONSTANTS.GOAT){
				counter=Random.Range(50,500);
			}
			else if(MODECONSTANTS.isTwoPlayerGame){
				counter=20;
			}
			else if(MODECONSTANTS.MY_TEAM==MODECONSTANTS.TIGER){
				counter=Random.Range(40,200);
			}
			// PLAY_MODE is already the goats' phase here, so the goat-blocked test applies exactly
			// when the goats must move.
			checkTheGameover(); // to confrim that did the game is over.
			
			// Removes the first child object of every goat that has one.
			for(byte i=0;i < goats.Length; i++)
			{
				if(goats[i].transform.childCount > 0)
				{
					GameObject obj = goats[i].transform.GetChild(0).gameObject;
					NGUITools.Destroy(obj);
					obj=null;
				}
			}
		}
	}//end of OnTigerTweenComplete
	
	/// <summary>
	/// Applies a message from the other player, a dictionary of the key:value pairs sent elsewhere
	/// in this class; PM picks the action and is 0 when missing, which matches no case. Messages 2,
	/// 3, 4 and 14 are answered with PM:13. Indexes are range-checked before use, though int.Parse
	/// still throws on text that is not a number.
	/// </summary>
	public void receiveTheData(Dictionary<string,string> data){
		int tempPlayMode=0;
		if(data.ContainsKey("PM")){
			tempPlayMode=int.Parse(data["PM"]);
		}
		switch(tempPlayMode){
		case (2):
		{
			Debug.Log("===PLACE_THE_ALL_GOATS====");
			if(data.ContainsKey("sPI")){
				int spotPosIndex=int.Parse(data["sPI"]);
				// Out-of-range spots are dropped but still acknowledged.
				if(isIndexInRange(spotPosIndex,noofspots)){
					placeTheAllGoat(spotPosIndex);
				}
			}
			objGt.isWantAcknowledge=false;
			GooglePlayRTMScript.sendTheData("PM:"+13);
			break;
		}
		case (4):
		{
			Debug.Log("===TIGERS_TURN====");
			int tempTigerIndex=-1;
			int tempToPosition=-1;
			
			
			if(data.ContainsKey("tTI")){
				tempTigerIndex=int.Parse(data["tTI"]);
			}
			if(data.ContainsKey("tTP")){
				tempToPosition=int.Parse(data["tTP"]);
			}
			Debug.Log("tempTigerIndex:"+tempTigerIndex);
			Debug.Log("tempToPosition:"+tempToPosition);
			// tTP of -1 is a selection only, mirroring the click that sent it.
			if(tempTigerIndex!= -1 && tempToPosition==-1){
				if(isIndexInRange(tempTigerIndex,nooftigers)){
					Debug.Log("=====selectTheTiger called======");
					selectTheTiger(tempTigerIndex);
				}
			}
			else if(tempToPosition!= -1 && isIndexInRange(tempToPosition,noofspots) && isIndexInRange(tempTigerIndex,nooftigers) && isIndexInRange(fromPosition,noofspots))
			{
				// A move is replayed only once an earlier selection message has set fromPosition;
				// placeTheTiger then repeats all rule checks locally.
				selectedTigerIndex=tempTigerIndex;
				Debug.Log("=====placeTheTiger called======");
				placeTheTiger(tempToPosition);
			}
			objGt.isWantAcknowledge=false;
			GooglePlayRTMScript.sendTheData("PM:"+13);
			break;
		}
		case(3):
		{
			Debug.Log("===GOATS_TURN====");
			int tempGoatIndex=-1;
			int tempToPosition=-1;
			
			
			if(data.ContainsKey("tGI")){
				tempGoatIndex=int.Parse(data["tGI"]);
			}
			if(data.ContainsKey("tGP")){
				tempToPosition=int.Parse(data["tGP"]);
			}
			Debug.Log("tempGoatIndex:"+tempGoatIndex);
			Debug.Log("tempGoatPosition:"+tempToPosition);
			// A goat selection counts only if that goat is on the board; captured goats hold -1
			// and fail isGoatOnBoard.
			if(tempGoatIndex!= -1 && tempToPosition==-1){
				if(isGoatOnBoard(tempGoatIndex)){
					Debug.Log("=====selectTheGoat called======");
					selectTheGoat(tempGoatIndex);
				}
			}
			else if(tempToPosition!= -1 && isIndexInRange(tempToPosition,noofspots) && isGoatOnBoard(tempGoatIndex) && isIndexInRange(fromPosition,noofspots))
			{
				selectedGoatIndex=tempGoatIndex;
				Debug.Log("=====placeTheGoat called======");
				placeTheGoat(tempToPosition);
			}
			objGt.isWantAcknowledge=false;
			GooglePlayRTMScript.sendTheData("PM:"+13);
			break;
		}
		case (11):
		{
			// Timer sync: a remote value is taken only while the opponent's rect is active and
			// only when lower than the local timeLeft, so the clock never runs back.
			if(objGt.objOppOrangeRoundRect.gameObject.activeSelf && data.ContainsKey("tM") && float.Parse(data["tM"]) < objGt.timeLeft){
				objGt.timeLeft=float.Parse(data["tM"]);
				if(objGt.objPlayerOrangeRoundRect.gameObject.activeSelf){
					objGt.myTimerLabel.text=""+(int)objGt.timeLeft;
				}
				else{
					objGt.opponentTimerLabel.text=""+(int)objGt.timeLeft;
				}
			}
			break;
		}
		case (12):
		{
			// The other player reported the end of the game, reason 3; counter is then set to 8.
			objGt.gotoGameOverBy(3);
			counter=8;//To check for the chat recieving and all..
			break;
		}
		case(5):
		{
			if(data.ContainsKey("noofgoat")){
				int noofgoat=int.Parse(data["noofgoat"]);
				objGt.powerUpToBuyBackGoats();
			}
			break;
		}
		case(6):
		{
			objGt.powerUpToLeapTheTiger();
			break;
		}
		case(7):
		{
			objGt.objOppOrangeRoundRect.gameObject.SetActive(true);
			if(data.ContainsKey("tValue")){
				objGt.timeLeft=float.Parse(data["tValue"]);
				if(objGt.objPlayerOrangeRoundRect.gameObject.activeSelf){
					objGt.myTimerLabel.text=""+(int)objGt.timeLeft;
				}
				else{
					objGt.opponentTimerLabel.text=""+(int)objGt.timeLeft;
				}
				
				objGt.powerUpToTimeExtension();
			}
			break;
		}
		case(14):
		{
			// A timeout ends the game with reason 2 only while GAME_MODE is still 6.
			if(MODECONSTANTS.GAME_MODE==6){
				objGt.isGameOverByTimer=true;
				objGt.isGameOverByYou=false;
				objGt.gotoGameOverBy(2);
			}
			
			objGt.isWantAcknowledge=false;
			GooglePlayRTMScript.sendTheData("PM:"+13);
			break;
		}
		case(8):
		{
			// Rematch request. With yesCanRestart 0 and coins no more than the last raised bet,
			// PM:10 declines; with more coins it becomes 2 and the play-again popup opens. With 1
			// it becomes 3 and the game restarts.
			if(objGt.yesCanRestart == 0){
				if((long.Parse(CONTROLLER.coinsValue) <= MainMenu.instance.lastRaisedBetValue))
				{
					int tempData=10;
					string testData="PM:"+tempData;
					GooglePlayRTMScript.sendTheData(testData);
				}
				else
				{
					
					objGt.yesCanRestart=2;
					objGt.objPlayAgainScript.showThePlayagainPopup();
				}
			}
			else if(objGt.yesCanRestart == 1){
				objGt.yesCanRestart=3;
				objGt.restartTheGame();
			}
			
			break;
		}//End of PM 8
		// The other player accepted the rematch, so the game restarts.
		case(9):{
			objGt.yesCanRestart=3;
			objGt.restartTheGame();
			break;
		}//End of PM 9
		// The other player declined: show a toast, hide the play-again option and leave the room.
		case(10):
		{
			if(MainMenu.instance.objNative!=null){
				MainMenu.instance.objNative.Call("showTheToast","Your opponent don't want to play again.",1);
			}
			objGt.hideThePlayAgainOption();
			objGt.uiLabelPlayAgainPleaseWait.gameObject.SetActive(false);
			GooglePlayRTMScript.leaveTheRoom();
			break;
		}
		}
	}//end of the receive the data..
	
	/// <summary>
	/// True for 0 up to length - 1; -1 and length both fail.
	/// </summary>
	private bool isIndexInRange(int index,int length)
	{
		return index>=0 && index<length;
	}
	
	/// <summary>
	/// True only for a goat index inside the array whose goat stands on a real spot.
	/// </summary>
	private bool isGoatOnBoard(int goatIndex)
	{
		return isIndexInRange(goatIndex,goats.Length) && isIndexInRange(goats[goatIndex].GetComponent<GoatProperties>().positionInBoard,noofspots);
	}
	
	/// <summary>
	/// Picks a spot for the AI's next goat placement by trying each empty spot with a goat placed
	/// on it and scoring tiger mobility (getMoveValueForGoat), the worst threat after one tiger
	/// step (doubleCheck) and isSafeBoardForGoat. Returns the chosen spot, or -1 when no spot is
	/// empty.
	/// </summary>
	private int findPlaceForGoat()
	{
		int goatPosition=-1;
		
		// Lists each of the 29 spots once; the shuffle below makes the order random, so equal
		// scores are broken at random.
		int[] randarr={2, 5, 14, 17, 3,4,8,9,10,11, 15,16 ,7,12, 0,1,6,13, 18,19,20,21,22,23,24,25,26,27,28};
		
		
		if(goatPlacingIndex>=0)
		{
			for (int i = 0; i < randarr.Length - 1; i++) {
				int rnd = i + UnityEngine.Random.Range(0, randarr.Length - i);
				int tmp = randarr[i]; randarr[i] = randarr[rnd]; randarr[rnd] = tmp;
			}
			int [] valueToWork;
			// Chosen spot and its mobility; 12 is three tigers times four neighbours, the highest
			// mobility possible, so any real candidate matches or beats it.
			valueToWork=new int[]{-1,12};
			
			bool atleast=false; // This is used to keep the value atleast for one place.
			int doubleHitValue=15; // will be add with  the points from the point's worthy
			for(int i = 0; i < randarr.Length; i++)
			{
				int randindex=randarr[i];
				if(spot[randindex]==MODECONSTANTS.EMPTY)
				{
					// Trial placement, so the scoring methods see the board as it would be after
					// it.
					spot[randindex]=MODECONSTANTS.GOAT;//To know if there are two chance to hit after this position
					var tempMoveValue=getMoveValueForGoat();
					int tempDoubleCheckValue = doubleCheck();
					// Safe spots win over unsafe ones. The first safe spot, or any with tiger
					// mobility 0, replaces the choice outright; later safe spots replace it if
					// they lower the doubleCheck threat, or else if they lower mobility.
					if(isSafeBoardForGoat())
					{
						
						if(atleast == false || tempMoveValue == 0){
							valueToWork[0]=randindex;
							valueToWork[1]=tempMoveValue;
							atleast=true;
							doubleHitValue = tempDoubleCheckValue;
						}
						else if(tempDoubleCheckValue < doubleHitValue)
						{
							valueToWork[0]=randindex;
							valueToWork[1]=tempMoveValue;
							doubleHitValue=tempDoubleCheckValue;
							atleast=true;
						}
						else if(valueToWork[1] > tempMoveValue)
						{
							valueToWork[0]=randindex;
							valueToWork[1]=tempMoveValue;
							doubleHitValue=tempDoubleCheckValue;
							atleast=true;
						}
					}//End of safety condition for single possibilty of hit..
					else if(atleast == false)
					{
						// Unsafe spots are considered only until a safe one is found, by the same
						// threat-then-mobility order.
						if(tempDoubleCheckValue < doubleHitValue)
						{
							valueToWork[0]=randindex;
							valueToWork[1]=tempMoveValue;
							doubleHitValue=tempDoubleCheckValue;
						}
						else if(valueToWork[1] > tempMoveValue)
						{
							valueToWork[0]=randindex;
							valueToWork[1]=tempMoveValue;
							doubleHitValue=tempDoubleCheckValue;
						}
					}
					// Makes sure a choice exists once any empty spot has been tried.
					if(valueToWork[0]==-1)
					{
						valueToWork[0]=randindex;
						valueToWork[1]=12; //This is massive value so except when no other way to bestow then the spot will be ignored.
					}
					
					// Each trial placement is undone before the next, so spot is unchanged when
					// the method returns.
					spot[randindex]=MODECONSTANTS.EMPTY;//reverse to the orginal state....
				}//End of EMPTY condition..
			}//End of for loops.
			goatPosition=valueToWork[0];
			
		}//end of goat placing index
		return goatPosition;
	}//end of find place for goat.
	//-------------------------------------------------------------------------------------------
	//--------------------------------AI Goat move and place functions---------------------------------
	//-------------------------------------------------------------------------------------------
	private int findMoveforGoat()
	{
		// Picks the AI goat move by trying every goat step to an empty neighbour, scored like
		// findPlaceForGoat with getGoatPlaceValue of the start spot as a final tie-break, lower
		// being better. Sets aiSelectedGoatIndex, records the move in lastMoves and returns the
		// target spot, or -1 when no goat can move.
		aiSelectedGoatIndex=-1;
		// {from, to, mobility, place value}; mobility starts at 12, the three-tiger maximum.
		int[] moveArray=new int[]{-1,-1,12,0};//from, to, movevalue, placevalue
		bool atleast=false; // This is used to keep the value atleast for one place.
		int doubleHitValue;
		doubleHitValue=12;
		int bestPointsCal = 100; //For safety
		bool repeatTimes=false;
		bool isBestMoveFound=false;
		for(int i = 0; i < noofspots && !isBestMoveFound; i++)
		{
			int tempSpotIndex=i;
			// Computed on the unchanged board, for the spot a goat would leave.
			int goatPlaceValue = getGoatPlaceValue(tempSpotIndex);//To check the value for goat moves ++ by at the index 'i'.Points to win the game.
			if(spot[tempSpotIndex]==MODECONSTANTS.GOAT)
			{
				for(int j = 0; j < 4; j++)
				{
					// A safe move that leaves the tigers no empty neighbour cannot be beaten, so
					// the search stops once one is held.
					if(atleast && moveArray[2]==0 ){
						isBestMoveFound=true;
						break;
					}
					int tempIndex=goatSpotLinks[tempSpotIndex,j];
					if(tempIndex!= -1 && spot[tempIndex]==MODECONSTANTS.EMPTY )
					{
						
						//To check the condition of if this goat positon is a good place to move or a bad to move.
						int toPosition = tempIndex;
						// Trial move, undone after scoring.
						spot[tempSpotIndex]=MODECONSTANTS.EMPTY;
						spot[tempIndex] = MODECONSTANTS.GOAT;
						var tempMoveValue=getMoveValueForGoat();
						int tempDoubleCheckValue = doubleCheck();
						
						if(isSafeBoardForGoat())
						{
							int bestPointsForBuyBack = 100;//For safety
							// Once a safe candidate would exceed the AI repeat limit while some
							// move is already held, repeatTimes stays set for the rest of the
							// search, and only the first-choice rule can still replace the held
							// move.
							if(objGt.isAIRepeatedMovesExceeded(tempSpotIndex,toPosition) && moveArray[0]!= -1){
								repeatTimes=true;
							}
							
							
							if(atleast == false || tempMoveValue == 0){
								moveArray[0]=tempSpotIndex;
								moveArray[1]=tempIndex;
								moveArray[2]=tempMoveValue;
								moveArray[3]=goatPlaceValue;
								
								atleast=true;
								doubleHitValue = tempDoubleCheckValue;
							}
							else if(tempDoubleCheckValue < doubleHitValue && !repeatTimes)
							{
								moveArray[0]=tempSpotIndex;
								moveArray[1]=tempIndex;
								moveArray[2]=tempMoveValue;
								moveArray[3]=goatPlaceValue;
								
								atleast=true;
								doubleHitValue=tempDoubleCheckValue;
							}
							
							else if(moveArray[2] > tempMoveValue && !repeatTimes)
							{
								moveArray[0]=tempSpotIndex;
								moveArray[1]=tempIndex;
								moveArray[2]=tempMoveValue;
								moveArray[3]=goatPlaceValue;
								doubleHitValue=tempDoubleCheckValue;
								atleast=true;
								
							}
							else if(moveArray[2] == tempMoveValue && moveArray[3] > goatPlaceValue && !repeatTimes)
							{
								moveArray[0]=tempSpotIndex;
								moveArray[1]=tempIndex;
								moveArray[2]=tempMoveValue;
								moveArray[3]=goatPlaceValue;
								doubleHitValue=tempDoubleCheckValue;
								atleast=true;
							}
							else if(moveArray[3] == goatPlaceValue && bestPointsCal >bestPointsForBuyBack && !repeatTimes)
							{
								moveArray[0]=tempSpotIndex;
								moveArray[1]=tempIndex;
								moveArray[2]=tempMoveValue;
								moveArray[3]=goatPlaceValue;
								doubleHitValue=tempDoubleCheckValue;
								atleast=true;
								bestPointsCal=bestPointsForBuyBack;
								
							}
						}
						else if(!atleast)
						{
							if(tempDoubleCheckValue < doubleHitValue)
							{
								moveArray[0]=tempSpotIndex;
								moveArray[1]=tempIndex;
								moveArray[2]=tempMoveValue;
								moveArray[3]=goatPlaceValue;
								doubleHitValue=tempDoubleCheckValue;
								
							}
							else if(moveArray[2] > tempMoveValue)
							{
								moveArray[0]=tempSpotIndex;
								moveArray[1]=tempIndex;
								moveArray[2]=tempMoveValue;
								moveArray[3]=goatPlaceValue;
								doubleHitValue=tempDoubleCheckValue;
								
							}
							else if(moveArray[2] == tempMoveValue && moveArray[3] > goatPlaceValue)
							{
								moveArray[0]=tempSpotIndex;
								moveArray[1]=tempIndex;
								moveArray[2]=tempMoveValue;
								moveArray[3]=goatPlaceValue;
								doubleHitValue=tempDoubleCheckValue;
								
							}
						}
						
						
						// Any legal move gets recorded, so a board where some goat can move never
						// yields -1.
						if(moveArray[0]==-1)
						{
							moveArray[0]=tempSpotIndex;
							moveArray[1]=tempIndex;
							moveArray[2]=12; //This is high value when no other way to bestow then the spot will be ignored.
						}
						
						
						
						spot[tempSpotIndex]=MODECONSTANTS.GOAT;//reverse to the orginal state....
						spot[tempIndex]=MODECONSTANTS.EMPTY;//reverse to the orginal state....
						
					}//End of EMPTY condition..
				}//End of for loop
			}//End of GOAT condition..
		}//End of for loop 'i'
		
		// Maps the chosen start spot back to the goat array index by matching positionInBoard.
		for(byte i = 0; i < goats.Length ; i++)
		{
			int tempposition=goats[i].GetComponent<GoatProperties>().positionInBoard;
			if(tempposition == moveArray[0])
			{
				aiSelectedGoatIndex=i;
				break;
			}
		}
		
		// Shifts the history one row down, dropping the oldest pair.
		lastMoves[2,0]=lastMoves[1,0];
		lastMoves[2,1]=lastMoves[1,1];
		
		lastMoves[1,0]=lastMoves[0,0];
		lastMoves[1,1]=lastMoves[0,1];
		
		lastMoves[0,0]=moveArray[0];
		lastMoves[0,1]=moveArray[1];
		
		return moveArray[1];
		
	}//end of find move for goat...
	
	
	//---------------------this is to find the tigers chance to double hit in the next move ! 
	public int doubleCheck()
	{
		// Worst capture threat the tigers can reach in one step: each tiger tries each empty
		// neighbour, possibleHit scores the resulting board, and the highest score is returned;
		// every trial is undone.
		int temp=0;
		for(int i = 0; i < spot.Length; i++)
		{
			if(spot[i]==MODECONSTANTS.TIGER )
			{
				int tigerIndex = i;
				for(int j = 0; j < 4; j++)
				{
					int tempPos=goatSpotLinks[tigerIndex,j];
					if(tempPos != -1 && spot[tempPos]==MODECONSTANTS.EMPTY)
					{
						spot[tigerIndex]=MODECONSTANTS.EMPTY;
						spot[tempPos]=MODECONSTANTS.TIGER;
						
						int tempValue=possibleHit();
						
						spot[tigerIndex]=MODECONSTANTS.TIGER;
						spot[tempPos]=MODECONSTANTS.EMPTY;
						
						if(tempValue > temp)
						{
							temp=tempValue;
						}
					}
				}//End Of for //4 times..
			}//End of Condition
			
		}//End Of for 'i'
		return temp;
	}
	/// <summary>
	/// Counts the captures currently open to all tigers. When exactly one exists, it adds one more
	/// if the goats cannot cover it cleanly: while placing, if filling the landing spot leaves the
	/// board unsafe; while moving, once for each other goat beside the landing spot whose move
	/// there leaves it unsafe. A score of 2 or more thus means several threats or one that blocking
	/// does not settle.
	/// </summary>
	public int possibleHit()
	{
		int hitValue=0;
		int goatIndex=-1;
		int spotIndexOfGoat=-1;
		for(int i = 0; i < spot.Length; i++)
		{
			if(spot[i]==MODECONSTANTS.TIGER)
			{
				int tigerIndex = i;//original spot value 
				for(int j = 0; j < 4; j++)
				{
			
					int tempPos=goatSpotLinks[tigerIndex,j];
					if(tempPos != -1 && spot[tempPos]==MODECONSTANTS.GOAT)
					{
						// From 0 the landing is in column 2, elsewhere straight on; goatIndex
						// holds the threatened goat's spot, not an array index.
						int tempIndex1=((tigerIndex == 0)?2:j);
						int tempPos2=goatSpotLinks[tempPos,tempIndex1];
						if(tempPos2 != -1 && spot[tempPos2]==MODECONSTANTS.EMPTY)
						{
							spotIndexOfGoat=tempPos2;
							goatIndex=tempPos;
							hitValue = hitValue+1;
						}
					}
				}//End Of for //4 times..
			}//End of Condition
			

		}//End Of for 'i'
		
		if(hitValue == 1)
		{
			
			if(MODECONSTANTS.PLAY_MODE==2)//While Goat Placing, the PM:2
			{
				spot[spotIndexOfGoat]=MODECONSTANTS.GOAT;
				if(!isSafeBoardForGoat())
				{
					hitValue=hitValue+1;
				}
				spot[spotIndexOfGoat]=MODECONSTANTS.EMPTY;	
			}
			else
			{
				// Each other goat beside the landing spot is tried as the blocker, with the board
				// restored after each try.
				for(int j = 0; j < 4; j++)
				{
					int inndex=goatSpotLinks[spotIndexOfGoat,j];
					if(inndex!=-1 && inndex!=goatIndex && spot[inndex]==MODECONSTANTS.GOAT )
					{
						spot[spotIndexOfGoat]=MODECONSTANTS.GOAT;
						
						spot[inndex]=MODECONSTANTS.EMPTY;
						if(!isSafeBoardForGoat())
						{
							hitValue=hitValue+1;
						}
						spot[spotIndexOfGoat]=MODECONSTANTS.EMPTY;	
						spot[inndex]=MODECONSTANTS.GOAT;
						
					}
				}

			}
		}
		return hitValue;
	}
	/// <summary>
	/// In the goat-moving phase only, counts the directions from position where an adjacent goat
	/// has an empty spot straight beyond it that is next to a tiger; every other phase gives 0.
	/// </summary>
	public int getGoatPlaceValue(int position)//Condition to place a goat/////Hit PlaceHint
	{
		int tempValue=0;
		if(MODECONSTANTS.PLAY_MODE==3)
		{
			for(int i = 0; i < 4; i++)
			{
				int toPosition = goatSpotLinks[position,i];
				if(toPosition != -1 && spot[toPosition]==MODECONSTANTS.GOAT)
				{
					int hitPosition = goatSpotLinks[toPosition,i];
					if(hitPosition != -1 && spot[hitPosition]==MODECONSTANTS.EMPTY)
					{
						for(int j = 0; j < 4; j++)
						{
							int checkPosition = goatSpotLinks[hitPosition,j];
							if(checkPosition != -1 && spot[checkPosition] == MODECONSTANTS.TIGER )
							{
								tempValue=tempValue+1;
								break;
							}
						}
					}
				}
			}
		}
		return tempValue;
	}
	/// <summary>
	/// Tiger mobility: empty neighbours summed over all tigers, a shared spot counted once per
	/// tiger. With tigers on 0, 4 and 5 and no goats, 0 sees 3 and 6, 4 sees 3 and 12 and 5 sees 13
	/// and 6, for a total of 6.
	/// </summary>
	private int getMoveValueForGoat()
	{
		int tempValue=0;
		for(int i = 0; i < spot.Length; i++)
		{
			if(spot[i]==MODECONSTANTS.TIGER )
			{
				int tigerIndex = i;
				for(int j = 0; j < 4; j++)
				{
					int tempPos=goatSpotLinks[tigerIndex,j];
					if(tempPos != -1 && spot[tempPos]==MODECONSTANTS.EMPTY)
					{
						tempValue=tempValue+1;
					}
				}
			}
			
		}
		return tempValue;
	}
	
	/// <summary>
	/// Walks from spot from in column dir for up to five steps and returns how many steps were
	/// taken before reaching a spot that holds a tiger or has one in a side column, (dir + 1) % 4
	/// or (dir + 3) % 4; 100 when none is met. From 9 in column 3 the first spot is 10, whose side
	/// neighbours are 2 and 18, so a tiger on 2 gives 0.
	/// </summary>
	private int distanceToTiger(int from,int dir){
		int toIndex = goatSpotLinks[from,dir];
		int count=0;
		for( int j = 0; j < 5; j++){
			if(toIndex != -1){
				int drand_left = goatSpotLinks[toIndex,((dir+1)%4)];
				int drand_right = goatSpotLinks[toIndex,((dir+3)%4)];
				if( spot[toIndex]==MODECONSTANTS.TIGER || (drand_left != -1 && spot[drand_left]==MODECONSTANTS.TIGER)||
				   (drand_right != -1 && spot[drand_right]==MODECONSTANTS.TIGER)){
					return count;
				}
				
				
				toIndex = goatSpotLinks[toIndex,dir];
				count=count+1;
			}
		}
		return 100;
	}
	//To identify the possible board towards the blocking  of the game for goat.
	private bool isSafeBoardForGoat()
	{
		// Interior spots only: 0, 1, 8, 17, 24, 25 and 28 are left out. The method returns false
		// at the first goat found open to capture.
		int[] arr2={2,3,4,5,6,7,9,10,11,12,13,14,15,16,18,19,20,21,22,23,26,27};
		bool isSafe=true;
		
		for(int i = 0; i < arr2.Length ; i++)
		{
			int tempPos=arr2[i];
			if(spot[tempPos]==MODECONSTANTS.GOAT)
			{
				for(int j = 0; j < 4; j++)
				{
					int index1=goatSpotLinks[tempPos,j];
					int index2=goatSpotLinks[tempPos,((j+2)%4)];
					// Columns j and (j + 2) % 4 are opposite sides, so an empty spot on one side
					// and a tiger on the other is an open capture: goat on 11, 10 empty, tiger on
					// 12.
					if(index1 != -1 && spot[index1]==MODECONSTANTS.EMPTY && index2 != -1)
					{
						if(spot[index2] == MODECONSTANTS.TIGER )
						{
							isSafe=false;
							return isSafe;
						}
					}
					else if(index1 != -1 && spot[index1]==MODECONSTANTS.TIGER && index2 != -1)
					{
						// A goat between two tigers counts as unsafe as soon as either tiger has
						// an empty neighbour in a column k, checked for both tigers together.
						if(spot[index2]==MODECONSTANTS.TIGER )
						{
							for(int k = 0; k < 4; k++)
							{
								int thindex=goatSpotLinks[index1,k];
								int thindex2=goatSpotLinks[index2,k];
								if( (thindex != -1 && spot[thindex]==MODECONSTANTS.EMPTY) ||
								   (thindex2 != -1 && spot[thindex2]==MODECONSTANTS.EMPTY) )
								{
									isSafe=false;
									return isSafe;
								}
							}
						}
					}
					
					
				}
			}
		}
		
		
		return isSafe;
	}

}
