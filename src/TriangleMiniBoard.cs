/*
 * Runs a ten-spot triangular goats-and-tigers board. One tiger starts on apex spot 0, and five
 * goats are first placed one by one and then moved, while the tiger steps or jumps along the lines
 * to capture them. update() dispatches on MODECONSTANTS.PLAY_MODE (2 places a goat, 3 moves a
 * goat, 4 is the tiger's turn). Each turn is handled by clicks on spot, goat and tiger objects, by
 * an AI that acts when counter runs out, or by opponent messages replayed through receiveTheData.
 * The spot array records the occupant of every spot and must agree with each piece's
 * positionInBoard; the move helpers update both. The tween-finished callbacks then hand the turn
 * over and call checkTheGameover.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Start must run before update() or any move method, because it builds the coordinate and link
/// tables that every lookup indexes by spot number.
/// </summary>
public class TriangleMiniBoard : BoardProperties {

    /// <summary>
    /// Controller passed in through the constructor; this board reads and writes its labels,
    /// power-up index, turn-timer fields and repetition checks.
    /// </summary>
    private GoatsAndTigers objGt;
    /// <summary>
    /// Both offsets are added to every spot coordinate inside Start, so they must be set before
    /// Start runs; changing them later does not move the board.
    /// </summary>
    public float offsetX;
    public float offsetY =-38;
	/// <summary>
	/// Goat index picked by the last findMoveforGoat call, or -1 if none matched; the AI goat move
	/// and the goat hint replay both read it after that call.
	/// </summary>
	int aiSelectedGoatIndex ;
    /// <summary>
    /// Last three AI goat moves as (from, to) pairs, newest in row 0; every findMoveforGoat call
    /// shifts the rows down by one, so the oldest pair drops out.
    /// </summary>
    public int [,] lastMoves = new int [3,2] {{-1,-1},{-1,-1},{-1,-1}};

    /// <summary>
    /// Only keeps the controller; the tables and pieces are built later, in Start.
    /// </summary>
    public TriangleMiniBoard(GoatsAndTigers objGt1) {
        objGt =objGt1;
    }


    public void Start() {
        // Index 0 is the apex, followed by rows 1-3, 4-6 and 7-9 from left to right. The list
        // index is the spot number used everywhere, and spot objects and pieces are moved to these
        // local positions.
        spotXYZ =new List<Vector3>() {
                        new Vector3 (0.3f+offsetX, 242.8f+offsetY,0.0f),

                        new Vector3 (-112.3f+offsetX, 48.0f+offsetY,0.0f),
                        new Vector3 (-0.2f+offsetX, 48.0f+offsetY,0.0f),
                        new Vector3 (113.0f+offsetX, 48.8f+offsetY,0.0f),

                        new Vector3 (-197.9f+offsetX, -100.2f+offsetY,0.0f),
                        new Vector3 (-0.2f+offsetX, -99.4f+offsetY,0.0f),
                        new Vector3 (197.7f+offsetX, -98.6f+offsetY,0.0f),

                        new Vector3 (-279.5f+offsetX, -243.4f+offsetY,0.0f),
                        new Vector3 (0.7f+offsetX, -243.7f+offsetY,0.0f),
                        new Vector3 (280.6f+offsetX, -241.2f+offsetY,0.0f)

        };

        // Each row lists up to four neighbours of a spot, with -1 for none. For spots 1-9, columns
        // 0/2 and 1/3 point opposite ways along one line (spot 5: 2 above, 8 below, 4 left, 6
        // right), so jump checks continue in the same column. The apex row has no such pairing: a
        // line leaving 0 continues through column 2 of the next spot, as in 0-2-5.
        goatSpotLinks = new int[,] {//  goat moves or tiger non- hunting moves
					{1,2,3,-1},//row 0 -- tiger starting point
					{0,-1,4,2},//row 1
					{0,1,5,3},//row 2
					{0,2,6,-1},//row 3
					{1,-1,7,5},//row 4
					{2,4,8,6},//row 5
					{3,5,9,-1},//row 6
					{4,-1,-1,8},//row 7
					{5,7,-1,9},//row 8
					{6,8,-1,-1},//row 9
		};
        // Two-step targets along a line from each spot; placeTheTiger accepts a jump only to one
        // of these. Example: from 4 the targets are 0 (over 1) and 6 (over 5).
        tigerSpotLinks = new int [,] {//row means temp spot no..  columns -- tiger moves or goat non-hunting moves
					{4, 5, 6,-1},//row 0 -- tiger starting point
					{-1,-1, 7, 3},//row 1
					{-1,-1, 8,-1},//row 2
					{-1, 1, 9,-1},//row 3
					{0,-1,-1, 6},//row 4
					{0,-1,-1,-1},//row 5
					{0,4,-1,-1},//row 6
					{1,-1,-1, 9},//row 7
					{2,-1,-1,-1},//row 8
					{3,7,-1,-1},//row 9
		};
        // Extra targets allowed only while objGt.powerupsIndex is POWERUP_TIGER_LEAP; from 5 a
        // leap reaches 1, 3, 7 or 9.
        tigerLeapLinks = new int [,] {// tiger leap moves
					{-1,-1,-1,-1},//row 0
					{ 5,-1,-1,-1},//row 1
					{ 4, 6,-1,-1},//row 2
					{ 5,-1,-1,-1},//row 3
					{ 2, 8,-1,-1},//row 4
					{ 1, 3, 7, 9},//row 5
					{ 2, 8,-1,-1},//row 6
					{ 5,-1,-1,-1},//row 7
					{ 4, 6,-1,-1},//row 8
					{ 5,-1,-1,-1},//row 9
		};

        resetToInitialPosition();

    }
    /// <summary>
    /// Returns all state to a fresh game: the gameplay page is shown, result pages and counters are
    /// cleared, every goat is hidden, the tiger is put on spot 0, and play starts in PLAY_MODE 2
    /// with the goats placing first. Objects are looked up by name only while their slot is still
    /// null, so later resets reuse the same references.
    /// </summary>
    private void resetToInitialPosition() {
		MainMenu.instance.obj_ResultScreens.SetActive(false);
		MainMenu.instance.gameObject.SetActive(false);
		MainMenu.instance.obj_GamePlay.SetActive(true);
		CONTROLLER.objCurrentPage=MainMenu.instance.obj_GamePlay;
		objGt.isGameOverByTimer = false;
		objGt.isGameOverByYou = false;
		objGt.counterToTurnTimer = 0;
		MODECONSTANTS.nooftakenmoves = 0;
		MODECONSTANTS.takenTimesInSeconds = 0;
		// Two captured goats end the game on this board; checkTheGameover and the tiger AI compare
		// huntedgoats with this value.
		MODECONSTANTS.HUN_TO_WIN = 2;
		objGt.obj_MP_WonPage.SetActive(false);
		objGt.obj_MP_LosePage.SetActive(false);
		objGt.obj_SP_WonPage.SetActive(false);
		objGt.obj_SP_LosePage.SetActive(false);

		noofgoats = 5;
		if (goats==null) {
			goats = new GameObject[MODECONSTANTS.MAX_GOATS];
		}

		for (byte i = 0; i < MODECONSTANTS.MAX_GOATS; i++) {

			// GameObject.Find returns only active objects, so the references are cached here on
			// the first reset, before this loop deactivates every goat.
			if(goats[i]==null){
				goats[i]=GameObject.Find(MODECONSTANTS.tempString[3]+i);
			}

			// The first noofgoats goats are rescaled and parked on spot 0's coordinates; they stay
			// hidden until placeTheAllGoat activates them on their spot.
			if(i<noofgoats){
				goats[i].transform.localScale=MainMenu.instance.animScript.toScale;
				goats[i].transform.localPosition=spotXYZ[0];
			}
			goats[i].GetComponent<UISprite>().color = colorWhite;
			goats[i].SetActive(false);
	}

	if(goatSelection==null)
	{
		goatSelection=GameObject.Find(MODECONSTANTS.tempString[7]);
	}
	goatSelection.SetActive(false);
	if(tigerSelection==null)
	{
		tigerSelection=GameObject.Find("Selection_Tiger");
	}
	tigerSelection.SetActive(false);
	goatPlacingIndex= 0;
	onboardGoats = 0;
	MODECONSTANTS.huntedgoats = 0;

		objGt.goatsLeftWidget.gameObject.SetActive(true);
		objGt.goatsLeftLabel.text=""+noofgoats;
		objGt.uiLabelGoatsKilled.text="" + MODECONSTANTS.huntedgoats + "/" + MODECONSTANTS.HUN_TO_WIN;

		// noofspots becomes 10 here. spot is allocated only when it is null, so its length stays
		// at whatever size it was first created with.
		noofspots = spotXYZ.Count;

		if(spotObjects==null)
		{
			spotObjects=new GameObject[MODECONSTANTS.MAX_SPOTS];
		}

		if(spot==null)
		{
			spot=new int[noofspots];
		}

		// Only the first noofspots spot objects are shown, placed and marked EMPTY; the remaining
		// MAX_SPOTS objects are hidden.
		for (byte i=0; i<MODECONSTANTS.MAX_SPOTS; i++)
		{

			if(spotObjects[i]==null)
			{
				spotObjects[i]=GameObject.Find(MODECONSTANTS.tempString[2]+i);
			}
			if(i<noofspots)
			{
				spotObjects[i].SetActive(true);
				spotObjects[i].transform.localPosition=spotXYZ[i];
				spot[i]=MODECONSTANTS.EMPTY;
			}
			else
			{
				spotObjects[i].SetActive(false);
			}
		}

		nooftigers = 1;
		// Start spot for each tiger index. With nooftigers 1 only spot 0 is used, and marking it
		// TIGER keeps placements off it, since placing requires EMPTY.
		int [] tigerSpots = new int[]{0};
		if(tigers==null)
		{
			tigers=new GameObject[MODECONSTANTS.MAX_TIGERS];
		}

		for (byte i=0; i<MODECONSTANTS.MAX_TIGERS; i++)
		{
			if(tigers[i]==null)
			{
				tigers[i]=GameObject.Find("Tiger"+i);
			}
			if(i<nooftigers)
			{
				tigers[i].SetActive(true);
				tigers[i].transform.localScale=MainMenu.instance.animScript.toScale;
				tigers[i].transform.localPosition=spotXYZ[tigerSpots[i]];
				tigers[i].GetComponent<TigerProperties>().positionInBoard=tigerSpots[i];
				spot[tigerSpots[i]]=MODECONSTANTS.TIGER;
			}
			else
			{
				tigers[i].SetActive(false);
			}
		}
		MODECONSTANTS.nooftigersCornered = 0;
		objGt.tigersCorneredLabel.text= "" + MODECONSTANTS.nooftigersCornered + "/" + nooftigers;

		// -1 means nothing is selected; selectTheGoat or selectTheTiger sets fromPosition again
		// before any move is checked.
		selectedGoatIndex = -1;
		selectedTigerIndex = -1;
		fromPosition = -1;
		toPosition = -1;

		// receiveTheData requires GAME_MODE 6 before applying a timer game-over; checkTheGameover
		// and playTheTiger change it to 8 when the game ends. counter 50 is the first AI delay,
		// counted in update() calls.
		MODECONSTANTS.GAME_MODE = 6;
		MODECONSTANTS.PLAY_MODE = 2;
		counter = 50;
	}
	/// <summary>
	/// Called once per cycle by its owner. counter is a countdown in calls: it delays AI moves and,
	/// in mode 3, blocks goat clicks right after a turn change. After the mode switch, a click on
	/// the board or its pieces closes an open chat panel.
	/// </summary>
	public void update() {

        switch (MODECONSTANTS.PLAY_MODE) {

            // Modes 0 and 1 do nothing on this board.
            case 0:
            break;

            case 1:
            break;

            case 2:
		// The local side places goats by clicking when it plays goats or in offline two-player;
		// otherwise the AI places when counter runs out.
		if ((MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) || MODECONSTANTS.isOfflineTwoplayergame) {
			selectedGoatIndex = -1;
			// Placement stays open while goats remain to place, or while isBuyGoatPressed is set
			// for a bought-back goat.
			if((goatPlacingIndex<noofgoats)||isBuyGoatPressed){
			objGt.blinkTheTurnText();
			if (Input.GetMouseButtonUp(0)) {
								if(!objGt.isGoatAnim)
								{
									// Spot objects were looked up as tempString[2] plus their
									// number, so this prefix marks a clicked spot, whose tag holds
									// the spot number; tag "4" places on spot 4 only if it is
									// EMPTY.
									if(UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[2]))
				{
					int tempToPosition=int.Parse(UICamera.selectedObject.tag);
					if(spot[tempToPosition]==MODECONSTANTS.EMPTY)
					{
										if(MODECONSTANTS.isTwoPlayerGame)
										{
											// Online, the placement is sent as PM:2,sPI:<spot> and
											// an acknowledgement is awaited; receiveTheData
											// handles this message through placeTheAllGoat and
											// answers PM:13.
											string sendData="PM:"+MODECONSTANTS.PLAY_MODE+",";
											sendData+="sPI:"+tempToPosition;
											GooglePlayRTMScript.sendTheData(sendData);
											objGt.sentData = sendData;
											objGt.isWantAcknowledge = true;
											objGt.acknowledgeCounter =CONTROLLER.ackDelay;
										}
										placeTheAllGoat(tempToPosition);

					}
									}
								}
						}
						}
			} else {
					if (goatPlacingIndex<noofgoats) {
							objGt.blinkTheTurnText();
						}
				// AI placement happens only offline or against the fake player, and only when
				// YOUR_TEAM is GOAT. It acts once, on the call where counter reaches 0, and does
				// nothing if findPlaceForGoat returns -1.
				if (!MODECONSTANTS.isTwoPlayerGame || GooglePlayRTMScript.isPlayWithFakePlayer) {
					if ((MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.GOAT) && counter > 0) {
						counter --;
						if (counter == 0) {
							int moveOfGoat =findPlaceForGoat();
							if (moveOfGoat!=-1) {
								placeTheAllGoat(moveOfGoat);
							}
						}
					}
				}
			}
			break;

            // Goat move turn. For the local goat side, clicks are ignored until counter reaches 0
            // and while a goat tween runs. A click on a goat selects it, a click on an empty spot
            // tries to move the selected goat there, and any other click clears the selection.
            case 3:
			objGt.blinkTheTurnText();
			if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT || MODECONSTANTS.isOfflineTwoplayergame)
			{
				selectedTigerIndex=-1;

				if(counter>0)
				{
					counter--;
				}

				if(counter==0 && Input.GetMouseButtonUp(0) && !objGt.isGoatAnim)
				{
					// The tag of a clicked goat is its index into goats. Online, the selection
					// goes out with tGP:-1, so receiveTheData on the other side only selects it.
					if(UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[3]))
					{
						int goatIndex=int.Parse(UICamera.selectedObject.tag);

						if(MODECONSTANTS.isTwoPlayerGame)
						{
							string sendData="PM:"+MODECONSTANTS.PLAY_MODE+",";
							objGt.goatFromPosition=int.Parse(UICamera.selectedObject.tag);
							sendData+="tGI:"+objGt.goatFromPosition+",";
							sendData+="tGP:"+-1;
							GooglePlayRTMScript.sendTheData(sendData);
						}
						selectTheGoat(goatIndex);
					}
					else if(selectedGoatIndex>-1)
					{
						if(UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[2]))
						{
							int tempToPosition=int.Parse(UICamera.selectedObject.tag);
							if(spot[tempToPosition]==MODECONSTANTS.EMPTY)
							{
								if(MODECONSTANTS.isTwoPlayerGame)
								{
									// Online, the move is sent only when placeTheGoat accepts it,
									// so a non-adjacent target or one refused by the repetition
									// check sends nothing.
									if(placeTheGoat(tempToPosition))
									{
										string sendData="PM:"+MODECONSTANTS.PLAY_MODE+",";
										sendData+="tGI:"+objGt.goatFromPosition+",";
										sendData+="tGP:"+tempToPosition;
										GooglePlayRTMScript.sendTheData(sendData);
										objGt.sentData=sendData;
										objGt.isWantAcknowledge=true;
										objGt.acknowledgeCounter=CONTROLLER.ackDelay;
									}
								}
								else
								{
									placeTheGoat(tempToPosition);
								}
							}
						}
					}
					else
					{
						// Any other click drops the selection and resets fromPosition and
						// toPosition to -1, so no stale move can be checked.
						if(selectedGoatIndex>-1)
						{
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
				// When counter reaches 0, findMoveforGoat returns a target and sets
				// aiSelectedGoatIndex. Selecting that goat sets fromPosition, which placeTheGoat
				// needs, and an accepted move is passed to checkAIRepeatMoves.
				if( MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.GOAT && counter > 0)
				{
					counter --;
					if(counter == 0)
					{
						int moveOfGoat=findMoveforGoat();
						if(moveOfGoat!=-1)
						{
							selectTheGoat(aiSelectedGoatIndex);
							if(placeTheGoat(moveOfGoat))
							{
								objGt.checkAIRepeatMoves(fromPosition,toPosition);
							}
						}
					}
				}
			}
			break;

            // Tiger turn. Online, the local tiger waits for counter to reach 0 and then reads
            // clicks on every call, while the fake player's tiger acts once at 0. Offline, a local
            // or two-player tiger reads clicks at once, and the AI tiger acts at 0. playTheTiger
            // itself chooses between clicks and AI from the same flags.
            case 4:
			if(MODECONSTANTS.isTwoPlayerGame)
			{
				if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER)
				{
					if(counter>0)
					{
						counter--;
					}
					if(counter==0)
					{
						playTheTiger();
					}
				}
				else if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.TIGER && counter > 0)
				{
					counter--;
					if(counter==0)
					{
						playTheTiger();
					}
				}
			}
			else if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER || MODECONSTANTS.isOfflineTwoplayergame)
			{
				playTheTiger();
			}
			else if(counter > 0)
			{
				counter --;
				if(counter == 0)
				{
					playTheTiger();
				}
			}

			objGt.blinkTheTurnText();
			break;
        }

        // A click whose object is the UI root, or whose name contains one of these fragments,
        // hides an open chat panel.
        if (UICamera.selectedObject != null) {
			if (UICamera.selectedObject.name.Equals("UI Root")
			    || UICamera.selectedObject.name.Contains("SpotObject")
			    || UICamera.selectedObject.name.Contains("Tiger")
			    || UICamera.selectedObject.name.Contains("Goat")
			    )
			{
				if(objGt.objChatPanel.activeSelf)
				{
					objGt.hideTheChatPanel();
				}
			}
		}

    }

    /// <summary>
    /// Restarts with the same sides: both teams and the online flag are read before the reset and
    /// written back after it, whatever the reset path does to them.
    /// </summary>
    public void restartTheGame() {
        int tempMyteam=MODECONSTANTS.MY_TEAM;
        int tempYourteam=MODECONSTANTS.YOUR_TEAM;
        bool tempConnection=MODECONSTANTS.isTwoPlayerGame;
        resetToInitialPosition();
        MODECONSTANTS.MY_TEAM=tempMyteam;
        MODECONSTANTS.YOUR_TEAM=tempYourteam;
        MODECONSTANTS.isTwoPlayerGame=tempConnection;


    }
    /// <summary>
    /// Puts a new goat on an EMPTY spot and passes the turn to the tiger (PLAY_MODE 4); an occupied
    /// spot does nothing. During buy-back the first inactive goat is reused and goatPlacingIndex
    /// stays the same; otherwise goats are taken in order and goatPlacingIndex advances. Both paths
    /// set the next AI delay, the power-up buttons and the label, animate the goat and call
    /// checkTheGameover.
    /// </summary>
    private void placeTheAllGoat(int spotPosIndex) {

        if (spot[spotPosIndex]==MODECONSTANTS.EMPTY) {
			if(objGt.powerupsIndex == MODECONSTANTS.POWERUP_BUY_GOATS){
				int j = -1;
				// Captured goats and goats not yet placed are both inactive, so the first inactive
				// one in range is brought back.
				for(int i = 0;i < noofgoats;i++){
					if(goats[i].activeSelf==false){
						j = i;
						break;
					}

				}
				// counterToTurnTimer is held at -1 during the move; checkTheGameover sets it back
				// to 0 if the game goes on.
				objGt.counterToTurnTimer=-1;
				goats[j].transform.localPosition=spotXYZ[spotPosIndex];
				goats[j].transform.localScale=new Vector3(1f,1f,1f);
				goats[j].GetComponent<UISprite>().alpha=1f;
				goats[j].SetActive(true);
				goats[j].GetComponent<GoatProperties>().positionInBoard=spotPosIndex;
				spot[spotPosIndex]=MODECONSTANTS.GOAT;
				onboardGoats++;

				// goatPlacingIndex does not change on this path, so the label repeats the count of
				// goats still to place.
				objGt.goatsLeftLabel.text=""+(noofgoats-goatPlacingIndex);
				
				objGt.enableThePowerUpButtons();
				// Next tiger delay, in update() calls: 50-299 against the fake player's tiger, 30
				// online, and 50-199 when a local goat faces the AI tiger. Random.Range with int
				// bounds excludes the upper bound.
				if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.TIGER)
				{
					counter =Random.Range(50, 300);
				}
				else if(MODECONSTANTS.isTwoPlayerGame)
				{
					counter = 30;
				}
				else if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
				{
					counter =Random.Range(50, 200);
				}
			
                MODECONSTANTS.PLAY_MODE=4;
				if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
				{
					objGt.disableThePowerUpButtons(-1);
				}
				else
				{
					objGt.enableThePowerUpButtons();
				}
				// If the power-up message shows either of these sprites, the new goat is tinted
				// red and pops in from a larger scale, and the message is cleared.
				if (objGt.powerUpmsg.spriteName.Equals("moreMeatText") || objGt.powerUpmsg.spriteName.Equals("selectaSpotToPlaceGoatText")) {
					goats [j].GetComponent<UISprite>().color = colorRed;
					iTween.ScaleFrom(goats[j], iTween.Hash("scale", MainMenu.instance.animScript.fromScale1p3, "islocal",true,"x", 0f, "y", 0f, "z", 0f, "time", 0.2f));
					objGt.powerUpmsg.spriteName = "empty";
				} else {
					iTween.ScaleFrom (goats[j], iTween.Hash ("islocal", true, "x", 0f, "y", 0f, "z", 0f, "time", 0.2f));
				}

				if (SoundController.instance != null) {
					SoundController.instance.playButtonSnd();
				}
				if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
				{
					// Only moves made by the local goat side count toward nooftakenmoves.
					MODECONSTANTS.nooftakenmoves++;
				}
				checkTheGameover();
				// Clearing powerupsIndex ends the buy-back, so the next placement takes the normal
				// path.
				objGt.powerupsIndex = 0;
			}else{
				objGt.counterToTurnTimer=-1;
				goats[goatPlacingIndex].transform.localPosition=spotXYZ[spotPosIndex];
				goats[goatPlacingIndex].SetActive(true);
				goats[goatPlacingIndex].GetComponent<GoatProperties>().positionInBoard=spotPosIndex;
				spot[spotPosIndex]=MODECONSTANTS.GOAT;
				onboardGoats++;
				// goatPlacingIndex now points past the goat just placed, so goatPlacingIndex - 1
				// below refers to it. With 5 goats it is 3 after the third placement, and the
				// label reads 2.
				goatPlacingIndex++;
				
				objGt.goatsLeftLabel.text=""+(noofgoats-goatPlacingIndex);
				if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.TIGER)
				{
					counter =Random.Range(50, 300);
				}
				else if(MODECONSTANTS.isTwoPlayerGame)
				{
					counter = 30;
				}
				else if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
				{
					counter =Random.Range(50, 200);
				}
				objGt.enableThePowerUpButtons();
				MODECONSTANTS.PLAY_MODE=4;
				if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
				{
					objGt.disableThePowerUpButtons(-1);
				}
				else
				{
					objGt.enableThePowerUpButtons();
				}
				if (objGt.powerUpmsg.spriteName.Equals("moreMeatText") || objGt.powerUpmsg.spriteName.Equals("selectaSpotToPlaceGoatText")) {
					goats [goatPlacingIndex - 1].GetComponent<UISprite>().color = colorRed;
					iTween.ScaleFrom(goats[goatPlacingIndex-1], iTween.Hash("scale", MainMenu.instance.animScript.fromScale1p3, "islocal",true,"x", 0f, "y", 0f, "z", 0f, "time", 0.2f));
					objGt.powerUpmsg.spriteName = "empty";
				} else {
					iTween.ScaleFrom (goats[goatPlacingIndex-1], iTween.Hash ("islocal", true, "x", 0f, "y", 0f, "z", 0f, "time", 0.2f));
				}

				if (SoundController.instance != null) {
					SoundController.instance.playButtonSnd();
				}

				if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
				{
					MODECONSTANTS.nooftakenmoves++;
				}
				checkTheGameover();

			}
		}
	}

	/// <summary>
	/// Moves the selected goat from fromPosition to tempToPosition. It returns true when the target
	/// is one of fromPosition's four neighbours and objGt.isRepeatedMovesExceeded(from, to, 2) is
	/// false. It does not check that the target is EMPTY; every caller does that first. toPosition
	/// is stored even when the move is refused. selectTheGoat must have set selectedGoatIndex and
	/// fromPosition beforehand.
	/// </summary>
	private bool placeTheGoat(int tempToPosition)
    {
        bool isMovePossible = false;
        toPosition = tempToPosition;

        for (byte i = 0; i < 4; i++)
        {
            if (goatSpotLinks[fromPosition, i] == toPosition && 
				!objGt.isRepeatedMovesExceeded(fromPosition, toPosition, 2))
            {
                // Reads the start spot from the goat itself; selectTheGoat stored the same value.
                fromPosition = goats[selectedGoatIndex].GetComponent<GoatProperties>().positionInBoard;
                goats[selectedGoatIndex].SetActive(true);
                goats[selectedGoatIndex].GetComponent<GoatProperties>().positionInBoard = toPosition;
                spot[fromPosition] = MODECONSTANTS.EMPTY;
                spot[toPosition] = MODECONSTANTS.GOAT;
                counter = 50;
                moveTheGoat(selectedGoatIndex, toPosition);

                // moveTheGoat clears spot at the goat's recorded position, which is already
                // toPosition, so both marks are written again after it; otherwise the target would
                // read EMPTY.
                spot[fromPosition] = MODECONSTANTS.EMPTY;
                spot[toPosition] = MODECONSTANTS.GOAT;
                isMovePossible = true;
                break;
            }
        }
        return isMovePossible;
    }

    /// <summary>
    /// Makes tempTigerIndex the selected tiger, sets fromPosition to its spot and moves the marker
    /// there with the tiger's rotation. A different tiger that was selected before is reactivated
    /// and given the marker's rotation.
    /// </summary>
    private void selectTheTiger(int tempTigerIndex) {

        if (selectedTigerIndex > -1 && tempTigerIndex != selectedTigerIndex) {
            tigers[selectedTigerIndex].SetActive(true);
            tigers[selectedTigerIndex].transform.rotation = tigerSelection.transform.rotation;
        }

        selectedTigerIndex = tempTigerIndex;
        fromPosition = tigers[selectedTigerIndex].GetComponent<TigerProperties>().positionInBoard;
        tigerSelection.SetActive(true);
        tigerSelection.transform.localPosition = spotXYZ[fromPosition];
        tigerSelection.transform.rotation = tigers[selectedTigerIndex].transform.rotation;
    }

    /// <summary>
    /// Makes tempGoatIndex the selected goat, sets fromPosition to its spot and shows the marker
    /// there. The goat's positionInBoard indexes spotXYZ, so the index must belong to a goat on the
    /// board.
    /// </summary>
    private void selectTheGoat(int tempGoatIndex) {

        if (selectedGoatIndex > -1) {
            goats[selectedGoatIndex].SetActive(true);
        }
        selectedGoatIndex = tempGoatIndex;
        fromPosition = goats[selectedGoatIndex].GetComponent<GoatProperties>().positionInBoard;
        goatSelection.SetActive(true);
        goatSelection.transform.localPosition = spotXYZ[fromPosition];
    }

    /// <summary>
    /// Tries to move the selected tiger from fromPosition to an EMPTY tempToPosition and returns
    /// whether it moved. The options are tried in order: a tigerLeapLinks leap while that power-up
    /// is active, a plain step to a neighbour, then a tigerSpotLinks jump over a goat. Steps and
    /// jumps must also pass objGt.isRepeatedMovesExceeded with the tiger's current move count. If
    /// one is refused while that count is 1, gotoGameOverBy(1) ends the game.
    /// </summary>
    private bool placeTheTiger(int tempToPosition)
    {
        toPosition = tempToPosition;
        int hitedGoatIndex = -1;
        bool isMovePossible = false;
        if (spot[toPosition] != MODECONSTANTS.EMPTY)
        {
            return isMovePossible;
        }
        // A successful leap resets powerupsIndex to 0, so it is used once, and it skips the
        // repetition check further down.
        if (objGt.powerupsIndex == MODECONSTANTS.POWERUP_TIGER_LEAP){
			for (byte i = 0; i < 4; i++) {
				if (tigerLeapLinks [fromPosition, i] == toPosition) {
					if (spot [toPosition] == MODECONSTANTS.EMPTY) {
						tigers [selectedTigerIndex].SetActive (true);
						tigers [selectedTigerIndex].GetComponent<TigerProperties> ().positionInBoard = toPosition;
						spot [fromPosition] = MODECONSTANTS.EMPTY;
						spot [toPosition] = MODECONSTANTS.TIGER;

						{
							counter = 50;
							moveTheTiger (selectedTigerIndex, toPosition);
							spot [fromPosition] = MODECONSTANTS.EMPTY;
							spot [toPosition] = MODECONSTANTS.TIGER;
						}
						objGt.powerupsIndex = 0;
						isMovePossible = true;
					}
					break;
				}
			}
		}
		if (!isMovePossible) {
			// A plain step only needs the target among fromPosition's neighbours; emptiness was
			// tested at the top.
			for (byte i = 0; i < 4; i++) {
				if (goatSpotLinks [fromPosition, i] == toPosition) {
					if ((goatSpotLinks [fromPosition, i] > -1) && spot [goatSpotLinks [fromPosition, i]] == MODECONSTANTS.EMPTY) {
						isMovePossible = true;
					}
					break;
				}
			}
			if (!isMovePossible) {
			for (byte i = 0; i < 4; i++) {
				// For a jump, the jumped spot is the one neighbour (other than apex 0) that
				// fromPosition and toPosition share. Example: from 4 to 6, {1,7,5} and {3,5,9}
				// share 5, and a goat on 5 is marked for capture. If the shared spot holds no
				// goat, the move is refused.
				if (tigerSpotLinks [fromPosition, i] == toPosition) {
					fromPosition = tigers [selectedTigerIndex].GetComponent<TigerProperties> ().positionInBoard;

                        for (byte j = 0; j < 4; j++) {
						for (byte k = 0; k < 4; k++) {
							if (goatSpotLinks [fromPosition, j] > 0 && goatSpotLinks [toPosition, k] > 0 && goatSpotLinks [fromPosition, j] == goatSpotLinks [toPosition, k]) {
								if (spot [goatSpotLinks [fromPosition, j]] == MODECONSTANTS.GOAT) {
									for (byte l = 0; l < goats.Length; l++) {
										if (goats [l].GetComponent<GoatProperties> ().positionInBoard == goatSpotLinks [fromPosition, j]) {
											hitedGoatIndex = l;
											break;
										}
									}
									isMovePossible = true;
								}
                                    // Setting j and i past their limits ends both outer loops at
                                    // the first shared neighbour, whether or not it held a goat.
                                    j = 25;
                                    i = 10;
                                    break;
							}
						}
					}
					break;
				}
			}
			}
			if (isMovePossible) {
				// The tiger's number of steps and jumps goes to the repetition check, so when only
				// one move is left a refused repeat ends the game instead.
				int movesCount = findNumberOfPossibleMoves (MODECONSTANTS.TIGER);
				if (!objGt.isRepeatedMovesExceeded (fromPosition, toPosition, movesCount)) {
					// A jumped goat is captured only once the move is allowed.
					if (hitedGoatIndex != -1) {
						// The captured goat's spot is cleared, its positionInBoard becomes -1 and
						// it is hidden; the capture label and onboardGoats follow.
						spot [goats [hitedGoatIndex].GetComponent<GoatProperties> ().positionInBoard] = MODECONSTANTS.EMPTY;
						goats [hitedGoatIndex].GetComponent<GoatProperties> ().positionInBoard = -1;
						goats [hitedGoatIndex].SetActive (false);
						MODECONSTANTS.huntedgoats++;
						MainMenu.instance.animScript.showTheAnimofGoatCaptured(hitedGoatIndex);
						objGt.uiLabelGoatsKilled.text = "" + MODECONSTANTS.huntedgoats + "/" + MODECONSTANTS.HUN_TO_WIN;
						onboardGoats--;
					}
					tigers [selectedTigerIndex].SetActive (true);
					tigers [selectedTigerIndex].GetComponent<TigerProperties> ().positionInBoard = toPosition;
					spot [fromPosition] = MODECONSTANTS.EMPTY;
					spot [toPosition] = MODECONSTANTS.TIGER;
					counter = 50;
					moveTheTiger (selectedTigerIndex, toPosition);
					// Re-marked for the same reason as in placeTheGoat: moveTheTiger clears the
					// spot at the already updated positionInBoard.
					spot [fromPosition] = MODECONSTANTS.EMPTY;
					spot [toPosition] = MODECONSTANTS.TIGER;
				} else {
					isMovePossible = false;
					if (movesCount == 1) {
						objGt.gotoGameOverBy (1);
					}
				}

			}
		}

            return isMovePossible;
    }

    /// <summary>
    /// For TIGER, adds up each tiger's steps to EMPTY neighbours plus its jumps over a neighbouring
    /// goat to an EMPTY spot beyond; any other type returns 0. Example: a tiger on 0 with 2 and 3
    /// EMPTY, and a goat on 1 with 4 EMPTY, counts 3.
    /// </summary>
    public int findNumberOfPossibleMoves(int type) {
        int no = 0;
        if (type == MODECONSTANTS.TIGER) {
            for (int k = 0; k < nooftigers; k++) {
                int tigerPosition = tigers[k].GetComponent<TigerProperties>().positionInBoard;
                for (byte i = 0; i < 4; i++) {
                    int toSpot = goatSpotLinks[tigerPosition, i];
                    if (toSpot != -1 && spot[toSpot] == MODECONSTANTS.EMPTY) {
                        no++;
                    }
                    if (toSpot != -1 && spot[toSpot] == MODECONSTANTS.GOAT) {
                        int temp1;
                        // Lines from the apex continue through column 2 of the neighbour (0-1-4,
                        // 0-2-5, 0-3-6); from other spots they continue in the same column.
                        if (tigerPosition == 0) {
                            temp1 = goatSpotLinks[toSpot, 2];
                			} else {
                				temp1 = goatSpotLinks [toSpot, i];
                			}
                        if (temp1 != -1 && spot[temp1] == MODECONSTANTS.EMPTY) {
                            no++;
                        }
                    }
                }
            }
            return no;
        }
        return 0;
    }

    /// <summary>
    /// Plays one tiger turn. A human tiger's click selects a tiger, tries placeTheTiger on a spot,
    /// or clears the selection. Otherwise the AI moves: a capture first, then findMove2, findMove
    /// and findTigerMove. Each strategy skips moves the repetition check refuses, and the last
    /// refused move is kept as a fallback.
    /// </summary>
    private void playTheTiger() {
		// && binds tighter than ||, so this reads: isOfflineTwoplayergame, or (online or MY_TEAM
		// is TIGER) while the fake player is not playing the tiger.
		if (MODECONSTANTS.isOfflineTwoplayergame ||
		    (MODECONSTANTS.isTwoPlayerGame|| MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER) &&
		    (!GooglePlayRTMScript.isPlayWithFakePlayer || MODECONSTANTS.YOUR_TEAM != MODECONSTANTS.TIGER) 
		   ) {
			if (Input.GetMouseButtonUp(0) && !objGt.isTigerAnim){
				// Names starting with tempString[4] are taken as tigers, and their tag as the
				// tiger index; online, the selection is sent with tTP:-1.
				if (UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[4])){
					if (MODECONSTANTS.isTwoPlayerGame) {
						string sendData = "PM:" + MODECONSTANTS.PLAY_MODE + ",";
						objGt.tigerFromPosition = int.Parse(UICamera.selectedObject.tag);
						sendData += "tTI:" + objGt.tigerFromPosition + ",";
						sendData += "tTP:" + -1;
						GooglePlayRTMScript.sendTheData(sendData);
					}
					selectTheTiger(int.Parse(UICamera.selectedObject.tag));
				}
				else if (selectedTigerIndex>-1){
					if(UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[2])){
						int tempToPosition=int.Parse(UICamera.selectedObject.tag);
						if(MODECONSTANTS.isTwoPlayerGame)
						{
							// fromPosition stays -1 until a tiger is selected, so a spot click
							// made before that is ignored; online, the move is sent only when
							// placeTheTiger accepts it.
							if((fromPosition!=-1)&&placeTheTiger(tempToPosition)){
								string sendData="PM:"+MODECONSTANTS.PLAY_MODE+",";
								sendData+="tTI:"+objGt.tigerFromPosition+",";
								sendData+="tTP:"+tempToPosition;
								GooglePlayRTMScript.sendTheData(sendData);
								objGt.sentData=sendData;
								objGt.isWantAcknowledge=true;
								objGt.acknowledgeCounter=CONTROLLER.ackDelay;
							}
						} else if (fromPosition!=-1){
							placeTheTiger(tempToPosition);
						}
					}
				}else {
					if (selectedTigerIndex>-1){
						tigers[selectedTigerIndex].SetActive(true);
					}
					tigerSelection.SetActive(false);
					selectedTigerIndex=-1;
					fromPosition=-1;
					toPosition=-1;
				}
			}
		} else {
			bool isHitMovePossible=false;
			// Captures are looked for only while goats are on the board; findHitPlace returns
			// {landing spot, jumped spot} or {-1, -1}.
			if (onboardGoats>0){
				for (byte i=0; i<nooftigers; i++){
					tigerPositonInBoard=tigers[i].GetComponent<TigerProperties>().positionInBoard;
					int [] temp=findHitPlace(tigerPositonInBoard);

					isHitMovePossible=(temp[0]!=-1);
					spotIndex=temp[0];
                    // A capture removes the goat on temp[1], moves the tiger to temp[0] and stops
                    // the tiger loop. positionInBoard changes before moveTheTiger, so moveTheTiger
                    // clears the landing spot instead of the start. The landing is marked TIGER
                    // again right after, and the start spot is cleared at the end of this method.
                    if (temp[1]!=-1){
						spot[temp[1]]=MODECONSTANTS.EMPTY;
						for (byte j=0; j<goats.Length; j++){
							if (goats[j].activeSelf){
								if (goats[j].GetComponent<GoatProperties>().positionInBoard==temp[1]){
									goats[j].GetComponent<GoatProperties>().positionInBoard=-1;
									goats[j].SetActive(false);
										MainMenu.instance.animScript.showTheAnimofGoatCaptured(j);
										break;
									}
								}
							}
							MODECONSTANTS.huntedgoats++;
							objGt.uiLabelGoatsKilled.text="" + MODECONSTANTS.huntedgoats + "/" + MODECONSTANTS.HUN_TO_WIN;

						onboardGoats--;
						selectTheTiger((byte)i);
						tigers[i].GetComponent<TigerProperties>().positionInBoard=spotIndex;
						moveTheTiger (i, spotIndex);
							spot[spotIndex] = MODECONSTANTS.TIGER;
							break;
						}
					}
				}
				// Keeps a move that the repetition check refused, so it can still be played if no
				// strategy yields an allowed move.
				int tempSelectedTigerIndex=-1;
				int tempTigerPosition=-1;
				int triggerFinalPosition=-1;
				bool isRepetitionStatus=false;
				// Each later strategy runs only while no move has been made: a -1 result or a
				// refused repeat falls through. Example: if findMove2 finds a spot but
				// objGt.isAIRepeatedMovesExceeded is true, that spot is kept and findMove is tried
				// next.
				if (!isHitMovePossible){//find move for tiger
					for (byte i=0; i<nooftigers; i++){
						tigerPositonInBoard=tigers[i].GetComponent<TigerProperties>().positionInBoard;
                        // findMove2 looks for a step that sets up a straight jump for the next
                        // turn; findMove looks for a step next to a goat; findTigerMove takes any
                        // EMPTY neighbour.
                        spotIndex=findMove2(tigerPositonInBoard);
						if (spotIndex!=-1){
                            if (objGt.isAIRepeatedMovesExceeded(tigerPositonInBoard, spotIndex))	{
								tempSelectedTigerIndex=i;
								tempTigerPosition=tigerPositonInBoard;
								triggerFinalPosition=spotIndex;
								isRepetitionStatus=true;
							} else {
								selectTheTiger(i);
								tigers[i].GetComponent<TigerProperties>().positionInBoard=spotIndex;
								moveTheTiger (i, spotIndex);
								spot[spotIndex]=MODECONSTANTS.TIGER;
								objGt.checkAIRepeatMoves(tigerPositonInBoard,spotIndex);
								triggerFinalPosition=spotIndex;
								isRepetitionStatus=false;
								break;
							}
						}
					}

				if ((spotIndex==-1)||isRepetitionStatus){//find move for tiger
					for (byte i=0; i<nooftigers; i++){
						tigerPositonInBoard=tigers[i].GetComponent<TigerProperties>().positionInBoard;
						spotIndex=findMove(tigerPositonInBoard);
						if (spotIndex!=-1){

							if ( objGt.isAIRepeatedMovesExceeded(tigerPositonInBoard, spotIndex)) {
								tempSelectedTigerIndex=i;
								tempTigerPosition=tigerPositonInBoard;
								triggerFinalPosition=spotIndex;
								isRepetitionStatus=true;
								} else {
									selectTheTiger(i);
									tigers[i].GetComponent<TigerProperties>().positionInBoard=spotIndex;
									moveTheTiger (i, spotIndex);
									spot[spotIndex]=MODECONSTANTS.TIGER;
									objGt.checkAIRepeatMoves(tigerPositonInBoard,spotIndex);
									triggerFinalPosition=spotIndex;
									isRepetitionStatus=false;
								break;
							}
						}
					}
				}

				if ((spotIndex==-1)||isRepetitionStatus){//find move for tiger
					for (byte i=0; i<nooftigers; i++){
						tigerPositonInBoard=tigers[i].GetComponent<TigerProperties>().positionInBoard;
						spotIndex=findTigerMove(tigerPositonInBoard);
						if (spotIndex!=-1){
							byte j=i;

								if (objGt.isAIRepeatedMovesExceeded(tigerPositonInBoard, spotIndex))	{
									tempSelectedTigerIndex=j;
									tempTigerPosition=tigerPositonInBoard;
									triggerFinalPosition=spotIndex;
									isRepetitionStatus=true;
								} else {
								selectTheTiger(j);
								tigers [j].GetComponent<TigerProperties> ().positionInBoard = spotIndex;

								spot [spotIndex] = MODECONSTANTS.TIGER;
								moveTheTiger (j, spotIndex);
									spot[spotIndex]=MODECONSTANTS.TIGER;

									objGt.checkAIRepeatMoves(tigerPositonInBoard,spotIndex);
									triggerFinalPosition=spotIndex;
									isRepetitionStatus=false;
								break;
							}
						}
					}
				}

					// If every strategy ended on a refused move, gotoGameOverBy(4) ends the game
					// when the tiger has only one legal move; otherwise the kept move is played
					// anyway.
					if (isRepetitionStatus){
						if (findNumberOfPossibleMoves (MODECONSTANTS.TIGER) == 1) {
							objGt.gotoGameOverBy (4);
						} else {
							selectTheTiger (tempSelectedTigerIndex);
							tigers[tempSelectedTigerIndex].GetComponent<TigerProperties>().positionInBoard=triggerFinalPosition;
							moveTheTiger (tempSelectedTigerIndex, triggerFinalPosition);
							spot[triggerFinalPosition]=MODECONSTANTS.TIGER;
							objGt.checkAIRepeatMoves(tempTigerPosition,triggerFinalPosition);
						}
					}
				}

				// Reaching HUN_TO_WIN captures ends the game here, with GAME_MODE 8 and counter
				// 15.
				if((isRepetitionStatus && triggerFinalPosition == -1 && goatPlacingIndex == noofgoats) ||
						MODECONSTANTS.huntedgoats == MODECONSTANTS.HUN_TO_WIN){
					MODECONSTANTS.GAME_MODE=8;
					counter = 15;
				} else {
					// Completes the AI move's board update. tigerPositonInBoard still holds the
					// start spot, which moveTheTiger did not clear; the spot of tiger 0, the only
					// tiger on this board, is then marked TIGER.
					spot[tigerPositonInBoard]=MODECONSTANTS.EMPTY;
					int triggerFinalPositionN = tigers[0].GetComponent<TigerProperties>().positionInBoard;
					spot[triggerFinalPositionN]=MODECONSTANTS.TIGER;
				}

            }
        }

        /// Find tiger corenered 
	private void findTigerCornered() {
		// Starts at nooftigers and subtracts one for each tiger that has a step to an EMPTY
		// neighbour or a jump over a neighbouring goat (through column 2 from the apex). The label
		// and its bounce animation change only when the count changes.
		int tigersCornered = nooftigers;
		for (int j = 0; j < nooftigers; j++) {
			tigerPositonInBoard = tigers[j].GetComponent<TigerProperties>().positionInBoard;
			for (int i = 0; i < 4; i++) {
				int spotI = goatSpotLinks [tigerPositonInBoard, i];
				if (spotI > -1) {
					int gnext = goatSpotLinks [spotI, (tigerPositonInBoard == 0) ? 2 : i];
					if (((spot [spotI] == MODECONSTANTS.EMPTY) || ((gnext > -1) && (spot [spotI] == MODECONSTANTS.GOAT) && (spot [gnext] == MODECONSTANTS.EMPTY)))) {
						tigersCornered--;
						break;
					}
				}
			}
		}
		if(MODECONSTANTS.nooftigersCornered != tigersCornered){
			MODECONSTANTS.nooftigersCornered = (byte)tigersCornered;
			objGt.tigersCorneredLabel.text="" + MODECONSTANTS.nooftigersCornered + "/" + nooftigers;
			MainMenu.instance.animScript.playTheAnimationByScaleWithBounce (objGt.objTigersCornered,0f);
		}
	}


	/// <summary>
	/// Decides after each move whether the game ends (GAME_MODE 8): when no tiger has an EMPTY
	/// neighbour or a capture, when huntedgoats reaches HUN_TO_WIN, or when findMoveforGoat finds
	/// no goat move during PLAY_MODE 3, which also sets isGameOverByGoatBlocked. Otherwise the turn
	/// timer restarts at 61. Callers must set PLAY_MODE for the next turn first.
	/// </summary>
	private void checkTheGameover(){
		bool isGameOver = true;
		for (byte j=0; j<nooftigers; j++)
			{
				int temp1=tigers[j].GetComponent<TigerProperties>().positionInBoard;
				for (byte i = 0; i < 4; i++)
				{
					if ((goatSpotLinks[temp1,i]>-1)&&(spot[goatSpotLinks[temp1,i]] == MODECONSTANTS.EMPTY) )
					{
						isGameOver = false;
						j=(byte)nooftigers;
						break;
					}

					int[] temp=findHitPlace(temp1);
					if(temp[0]!=-1)
					{
						isGameOver = false;
						j=(byte)nooftigers;
						break;
					}
				}
			}
		int tempSpot=0;
		// This findMoveforGoat call also resets aiSelectedGoatIndex and shifts lastMoves, as every
		// call does.
		if(MODECONSTANTS.PLAY_MODE==3)
		{
			tempSpot=findMoveforGoat();
			if(tempSpot==-1)
			{
				objGt.isGameOverByGoatBlocked=true;
			}
		}
		if(isGameOver||MODECONSTANTS.huntedgoats==MODECONSTANTS.HUN_TO_WIN||tempSpot==-1)
		{
			MODECONSTANTS.GAME_MODE=8;
		}
		// The cornered count is refreshed even when the game has just ended.
		findTigerCornered ();
		if(MODECONSTANTS.GAME_MODE!=8)
		{
			objGt.counterToTurnTimer=0;
			objGt.timeLeft=61;
			if(objGt.objPlayerOrangeRoundRect.gameObject.activeSelf)
			{
				objGt.myTimerLabel.gameObject.SetActive(true);
			}
			else
			{
				objGt.opponentTimerLabel.gameObject.SetActive(true);
			}
		}
	}

    /// <summary>
    /// Returns {landing spot, jumped goat spot} for the first capture open to a tiger on index, or
    /// {-1, -1}. From the apex the line continues through column 2 of the goat's spot; elsewhere it
    /// continues in the same column, and a goat on the apex is never jumped. Example: a tiger on 4,
    /// a goat on 5 and 6 EMPTY gives {6, 5}.
    /// </summary>
    private int [] findHitPlace(int index) {

        if (index == 0) {
            for (byte i = 0; i < 4; i++) {
                int temp1 = goatSpotLinks[index, i];
				if ((temp1 != -1) && (spot[temp1] == MODECONSTANTS.GOAT)) {
					if ((goatSpotLinks [temp1, 2] != -1) && (spot [goatSpotLinks [temp1, 2]] == MODECONSTANTS.EMPTY)) {

						return new int[] { goatSpotLinks[temp1,2], temp1 };
					}
				}
			}
		} else {
			for (byte i = 0; i < 4; i++) {
				int temp1 = goatSpotLinks[index, i];
				if ((temp1 != -1) && (spot[temp1] == MODECONSTANTS.GOAT) && (temp1 != 0)) {

					int j = goatSpotLinks [temp1, i];
					if ((j != -1) && (spot[j] == MODECONSTANTS.EMPTY)) {
						return new int[]{ j, temp1 };
					}
				}
			}
		}
		return new int[] { -1, -1 };
	}

    /// <summary>
    /// For a tiger off the apex, returns the first EMPTY neighbour (never 0) from which a nearby
    /// goat could be jumped in the same direction on the next turn; otherwise -1. Example: a tiger
    /// on 1, 2 EMPTY, a goat on 5 and 8 EMPTY returns 2, because 2-5-8 is one line.
    /// </summary>
    private int findMove2(int index) {

		if (index > 0) {
			for (byte i = 0; i < 4; i++) {
                int toSpotPosition = goatSpotLinks[index, i];
                if ((toSpotPosition > 0)) {
                if (spot[toSpotPosition] == MODECONSTANTS.EMPTY) {
						for (byte j = 0; j < 4; j++) {
							int temp = goatSpotLinks[toSpotPosition, j];

							if ((temp > 0) && (spot[temp] == MODECONSTANTS.GOAT) &&
							    (goatSpotLinks[temp, j] > 0) && (spot[goatSpotLinks[temp, j]] == MODECONSTANTS.EMPTY)) {
                          return toSpotPosition;
							}
						}
					}
				}
			}
		}
		return -1;
	}
    
    /// <summary>
    /// Gathers the tiger's EMPTY neighbours that have a goat next to them in a column other than
    /// the one used to reach them, once per such goat, and returns a random entry or -1. Example: a
    /// tiger on 5 with 4 EMPTY and goats on 1 and 7 adds 4 twice, which makes spots near more goats
    /// likelier.
    /// </summary>
    private int findMove(int index) {
                
        int[] avail = new int [8];
		int freeSpotCount = 0;
		if (index == 0) {
			for (byte i = 0; i < 4; i++)
			{
				int temp = goatSpotLinks [index, i];
				if ((temp != -1) && (spot [temp] == MODECONSTANTS.EMPTY)) {
					for (byte j = 0; j < 4; j++) {
						if ((i != j) && (goatSpotLinks [temp, j] > 0) && (spot [goatSpotLinks [temp, j]] == MODECONSTANTS.GOAT)) {
							avail [freeSpotCount] = temp;
							Debug.Log("temp [n] 000==="+avail[freeSpotCount]);
							freeSpotCount++;
						}
					}
				}
			}
		} else {
			for (byte i = 0; i < 4; i++) {
				int temp = goatSpotLinks [index, i];
				if ((temp != -1) && (spot [temp] == MODECONSTANTS.EMPTY) && (temp != 0)) {
					for (byte j = 0; j < 4; j++) {
						if ((i != j) && (goatSpotLinks [temp, j] > 0) && (spot [goatSpotLinks [temp, j]] == MODECONSTANTS.GOAT)) {
							avail [freeSpotCount] = temp;
							Debug.Log("temp [n] 111==="+avail[freeSpotCount]);
							freeSpotCount++;
						}
					}
				}
			}
		}
		if (freeSpotCount == 0) {
            return -1;
		}
		return avail [UnityEngine.Random.Range(0, freeSpotCount)];
            
    }
        
        //Just find basic tiger move
    private int findTigerMove(int tigerPositonInBoard) {
                
        int[] avail = new int [8];

		int freeSpotCount = 0;
		// Scans the columns forwards or backwards at random, collects the EMPTY neighbours and
		// returns one of them at random, or -1 when the tiger cannot step.
		bool isClockWise = (UnityEngine.Random.Range(0, 2) == 0);
		for (byte i = 0; i < 4; i++) {
			int temp =goatSpotLinks [tigerPositonInBoard, isClockWise ? i : 3 - i];
			if ((temp != -1) && (spot [temp] == MODECONSTANTS.EMPTY)) {
				avail [freeSpotCount] = temp;
				Debug.Log("temp [n] 222==="+avail[freeSpotCount]);
				freeSpotCount++;
			}
		}

		if (freeSpotCount == 0) {
			return -1;
		}
		return avail [UnityEngine.Random.Range(0, freeSpotCount)];

    }

	/// <summary>
	/// Starts the goat's tween and updates its board record. For the AI goat the tween and path
	/// particles start after 0.3 s; other moves start at once. Completion sends OnGoatTweenFinished
	/// to objGt's game object. spot is cleared at the goat's recorded position before that position
	/// becomes tempToPosition, so callers that updated positionInBoard first must mark the target
	/// again afterwards.
	/// </summary>
	private void moveTheGoat(int tempSelectedGoatIndex,int tempToPosition)
    {
		objGt.isGoatAnim = true;
		if (SoundController.instance != null) {
			SoundController.instance.PlaySound (2);
		}
        objGt.counterToTurnTimer=-1;
        goats[tempSelectedGoatIndex].SetActive(true);
        if(GooglePlayRTMScript.isPlayWithFakePlayer || !MODECONSTANTS.isTwoPlayerGame)
		{
			if(MODECONSTANTS.YOUR_TEAM==MODECONSTANTS.GOAT && !MODECONSTANTS.isOfflineTwoplayergame )
			{
				iTween.MoveTo(goats[tempSelectedGoatIndex],iTween.Hash("position",spotXYZ[tempToPosition],"islocal",true,"time",0.2f,"delay",0.3f,"easetype",iTween.EaseType.easeInSine,"oncomplete","OnGoatTweenFinished","oncompletetarget",objGt.gameObject));
				MainMenu.instance.objGoatsAndTiger.Invoke("setTheGoatPathParticles",0.3f);
			}else{
				iTween.MoveTo(goats[tempSelectedGoatIndex],iTween.Hash("position",spotXYZ[tempToPosition],"islocal",true,"time",0.2f,"delay",0f,"easetype",iTween.EaseType.easeInSine,"oncomplete","OnGoatTweenFinished","oncompletetarget",objGt.gameObject));
				MainMenu.instance.objGoatsAndTiger.setTheGoatPathParticles();

			}
		}
		else
		{
			iTween.MoveTo(goats[tempSelectedGoatIndex],iTween.Hash("position",spotXYZ[tempToPosition],"islocal",true,"time",0.2f,"delay",0f,"easetype",iTween.EaseType.easeInSine,"oncomplete","OnGoatTweenFinished","oncompletetarget",objGt.gameObject));
			MainMenu.instance.objGoatsAndTiger.setTheGoatPathParticles();
		}
        spot[goats[tempSelectedGoatIndex].GetComponent<GoatProperties>().positionInBoard] = MODECONSTANTS.EMPTY;
        goats[tempSelectedGoatIndex].GetComponent<GoatProperties>().positionInBoard=tempToPosition;
        counter = 50;

		if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
		{
			MODECONSTANTS.nooftakenmoves++;
		}
		// While the gameplay page is inactive, the finish step runs at once instead of waiting for
		// the tween's completion message.
		if(MainMenu.instance.obj_GamePlay.activeSelf == false){
			OnGoatTweenFinished();
		}
	}

	/// <summary>
	/// Finishes a goat move: the temporary particles are destroyed, and unless GAME_MODE is 8 the
	/// move goes to checkRepeatMoves, selections are cleared, the tiger's delay is set, PLAY_MODE
	/// becomes 4 and checkTheGameover runs. fromPosition and toPosition must still describe the
	/// move at this point.
	/// </summary>
	public void OnGoatTweenFinished(){
		if(objGt.objTempParticles!=null)
		{
			NGUITools.Destroy(objGt.objTempParticles);
		}
		if (MODECONSTANTS.GAME_MODE != 8)
		{
			objGt.checkRepeatMoves(fromPosition,toPosition);

			goatSelection.SetActive(false);
			tigerSelection.SetActive(false);
			selectedGoatIndex=-1;
			selectedTigerIndex=-1;
			// Same delay choice as in placeTheAllGoat, except 20 calls online.
			if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.TIGER){
				counter =Random.Range(50, 300);
			}
			else if(MODECONSTANTS.isTwoPlayerGame)
			{
				counter = 20;
			}
			else if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
			{
				counter =Random.Range(50, 200);
			}
			MODECONSTANTS.PLAY_MODE=4;
			checkTheGameover();
			MainMenu.instance.objGoatsAndTiger.isTimeReceived = false;
			MainMenu.instance.objGoatsAndTiger.tempTimeReceivedCounter = 0;
		}
	}

	/// <summary>
	/// Tiger version of moveTheGoat. The move sound plays unless isGoatHunted is set, and the flag
	/// is cleared either way; the AI tiger's tween and particles are delayed by 0.3 s. spot is
	/// cleared at the recorded position before tempToPosition is stored, and completion sends
	/// OnTigerTweenFinished to objGt's game object.
	/// </summary>
	private void moveTheTiger(int tempSelectedTigerIndex,int tempToPosition)
    {
		objGt.isTigerAnim = true;
		if (!MODECONSTANTS.isGoatHunted) {
			if (SoundController.instance != null) {
				SoundController.instance.PlaySound (3);
			}
		}
		MODECONSTANTS.isGoatHunted = false;
        objGt.counterToTurnTimer=-1;
        tigers[tempSelectedTigerIndex].SetActive(true);
        if(GooglePlayRTMScript.isPlayWithFakePlayer || !MODECONSTANTS.isTwoPlayerGame)
		{
			if(MODECONSTANTS.YOUR_TEAM==MODECONSTANTS.TIGER && !MODECONSTANTS.isOfflineTwoplayergame )
			{
				iTween.MoveTo(tigers[tempSelectedTigerIndex],iTween.Hash("position",spotXYZ[tempToPosition],"islocal",true,"time",0.2f,"easetype",iTween.EaseType.easeInSine,"delay",0.3f,"oncomplete","OnTigerTweenFinished","oncompletetarget",objGt.gameObject));
				MainMenu.instance.objGoatsAndTiger.Invoke("setTheTigerPathParticles",0.3f);
			}else{
				iTween.MoveTo(tigers[tempSelectedTigerIndex],iTween.Hash("position",spotXYZ[tempToPosition],"islocal",true,"time",0.2f,"easetype",iTween.EaseType.easeInSine,"oncomplete","OnTigerTweenFinished","oncompletetarget",objGt.gameObject));
				MainMenu.instance.objGoatsAndTiger.setTheTigerPathParticles();

			}
		}
		else
		{
			iTween.MoveTo(tigers[tempSelectedTigerIndex],iTween.Hash("position",spotXYZ[tempToPosition],"islocal",true,"time",0.2f,"easetype",iTween.EaseType.easeInSine,"oncomplete","OnTigerTweenFinished","oncompletetarget",objGt.gameObject));
			MainMenu.instance.objGoatsAndTiger.setTheTigerPathParticles();
		}
        spot[tigers[tempSelectedTigerIndex].GetComponent<TigerProperties>().positionInBoard] = MODECONSTANTS.EMPTY;
        tigers[tempSelectedTigerIndex].GetComponent<TigerProperties>().positionInBoard = tempToPosition;
        counter = 50;
		if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER)
		{
			MODECONSTANTS.nooftakenmoves++;
		}
		if(MainMenu.instance.obj_GamePlay.activeSelf == false){
			OnTigerTweenFinished();
		}
	}

	/// <summary>
	/// Finishes a tiger move. Unless GAME_MODE is 8, the move goes to checkRepeatMoves, selections
	/// are cleared, and play returns to placement (2) while goats remain to place, otherwise to
	/// goat moves (3). The goat side's delay is set and checkTheGameover runs; its blocked-goat
	/// test depends on PLAY_MODE already being 3.
	/// </summary>
	public void OnTigerTweenFinished(){
		if(objGt.objTempParticles!=null)
		{
			NGUITools.Destroy(objGt.objTempParticles);
		}

		if (MODECONSTANTS.GAME_MODE != 8)
		{
			objGt.checkRepeatMoves(fromPosition,toPosition);

			goatSelection.SetActive(false);
			tigerSelection.SetActive(false);
			selectedGoatIndex=-1;
			selectedTigerIndex=-1;
			toPosition=-1;
			if(goatPlacingIndex<noofgoats)
			{
				MODECONSTANTS.PLAY_MODE=2;
			}
			else
			{
				counter = 20;
				MODECONSTANTS.PLAY_MODE=3;

			}
			// Overrides the 20 set above: 50-499 calls for the fake player's goat, 20 online, and
			// 40-199 when a local tiger faces the AI goat.
			if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.GOAT)
			{
				counter =Random.Range(50, 500);
			}
			else if(MODECONSTANTS.isTwoPlayerGame){
				counter = 20;
			}
			else if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER)
			{
				counter =Random.Range(40, 200);
			}

            Debug.Log("================Tiger move finished================");
			checkTheGameover();
			for (byte i = 0; i < goats.Length; i++)
			{
				if(goats[i].transform.childCount>0)
				{
					GameObject temp=goats[i].transform.GetChild(0).gameObject;
					NGUITools.Destroy(temp);
					temp=null;
				}
			}

			MainMenu.instance.objGoatsAndTiger.isTimeReceived = false;
			MainMenu.instance.objGoatsAndTiger.tempTimeReceivedCounter = 0;
		}
	}

    /* Goats power ups start */
    public void powerUpToBuyBackGoats() {
        // Buy-back works only after a capture and during a goat turn (PLAY_MODE 2 or 3). It takes
        // one capture off huntedgoats, clears selections and switches to placement, so the next
        // placeTheAllGoat takes the buy-back path. Example: 5 goats, 4 on board, 1 captured:
        // huntedgoats drops to 0 and the label shows 5 - 0 - 4 = 1.
        if (MODECONSTANTS.huntedgoats > 0) {
            if(MODECONSTANTS.PLAY_MODE == 2 || MODECONSTANTS.PLAY_MODE == 3){
				objGt.powerupsIndex = MODECONSTANTS.POWERUP_BUY_GOATS;
            	MODECONSTANTS.huntedgoats--;
            	objGt.uiLabelGoatsKilled.text="" + MODECONSTANTS.huntedgoats + "/" + MODECONSTANTS.HUN_TO_WIN;
				objGt.goatsLeftWidget.gameObject.SetActive(true);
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
    /// Shows a hint by replaying a suggested move. For goats it uses findMoveforGoat's pick; for
    /// the tiger it uses tiger 0 and the AI's order (capture, findMove2, findMove, findTigerMove)
    /// without the repetition check. spotIndex carries each result forward, so a later step runs
    /// only if the earlier ones found nothing.
    /// </summary>
    public void powerUpToHint() {

        if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT){
			// This local spot hides the board field of the same name inside the block.
			int spot=findMoveforGoat();
			if(spot!=-1){
				animateGoatHint(aiSelectedGoatIndex,spot);
			}
        }else{
			bool isHitMovePossible=false;
			if(onboardGoats>0){
				tigerPositonInBoard=tigers[0].GetComponent<TigerProperties>().positionInBoard;
				int [] temp=findHitPlace(tigerPositonInBoard);
				isHitMovePossible=(temp[0]!=-1);
				spotIndex=temp[0];
				if(temp[1]!=-1){
					selectedTigerIndex = 0;
					animateTigerHint(0,temp[0],temp[1]);
				}
			}
			if(isHitMovePossible ==false){
				tigerPositonInBoard=tigers[0].GetComponent<TigerProperties>().positionInBoard;
				spotIndex=findMove2(tigerPositonInBoard);
				if(spotIndex!=-1){
					selectedTigerIndex = 0;
					animateTigerHint(0,spotIndex,-1);
				}
			}

			if(spotIndex==-1){
				tigerPositonInBoard=tigers[0].GetComponent<TigerProperties>().positionInBoard;
				spotIndex=findMove(tigerPositonInBoard);
				if(spotIndex!=-1){
					selectedTigerIndex = 0;
					animateTigerHint(0,spotIndex,-1);
				}
			}
			if(spotIndex==-1){
				tigerPositonInBoard=tigers[0].GetComponent<TigerProperties>().positionInBoard;
				spotIndex=findTigerMove(tigerPositonInBoard);
				if(spotIndex!=-1){
					selectedTigerIndex = 0;
					animateTigerHint(0,spotIndex,-1);
				}
			}
        }

    }

	/// <summary>
	/// Tweens the tiger to destination over 0.7 s and passes its start position on to
	/// OnHintTigerTweenCompleted; animHintRepeatCount 3 makes the hint play three times in all.
	/// </summary>
	public void animateTigerHint(int source,int destination,int goat){
		aiSelectedTigerIndex = source;
		objGt.animHintRepeatCount = 3;
		Vector3 tempFrom = tigers[source].transform.localPosition;
		iTween.MoveTo (tigers [source],iTween.Hash("position",spotXYZ[destination],"islocal",true,"time",0.7f,"oncomplete","OnHintTigerTweenCompleted","oncompletetarget",objGt.gameObject,
			"oncompleteparams",tempFrom));
	}

	/// <summary>
	/// Snaps the tiger back to the start held in vals and replays the move after 0.3 s while
	/// repeats remain and PLAY_MODE is still 4. Starting from 3, the callbacks leave 2, then 1,
	/// then 0, which stops it.
	/// </summary>
	public void OnHintTigerTweenCompleted(object vals){
		Vector3 tempFrom = tigers[aiSelectedTigerIndex].transform.localPosition;
		tigers[aiSelectedTigerIndex].transform.localPosition = (Vector3)vals;
		objGt.animHintRepeatCount --;
		if(objGt.animHintRepeatCount > 0 && MODECONSTANTS.PLAY_MODE == 4){
			iTween.MoveTo (tigers [aiSelectedTigerIndex],iTween.Hash("position",tempFrom,"islocal",true,
				"time",0.7f,"delay",0.3f,"oncomplete","OnHintTigerTweenCompleted","oncompletetarget",objGt.gameObject,
				"oncompleteparams",vals));
		}else{
			objGt.animHintRepeatCount = 0;
		}
	}

	/// <summary>
	/// The callback reads aiSelectedGoatIndex, so source must be that goat, as powerUpToHint passes
	/// it.
	/// </summary>
	public void animateGoatHint(int source,int destination){
			objGt.animHintRepeatCount = 3;
		Vector3 tempFrom = goats[source].transform.localPosition;
			iTween.MoveTo (goats [source],iTween.Hash("position",spotXYZ[destination],"islocal",true,"time",0.7f,"oncomplete","OnHintGoatTweenCompleted","oncompletetarget",objGt.gameObject,
				"oncompleteparams",tempFrom));
	}

	/// <summary>
	/// Same replay loop as the tiger hint, but it continues only while PLAY_MODE is 3.
	/// </summary>
	public void OnHintGoatTweenCompleted(object vals){
		Vector3 tempFrom = goats[aiSelectedGoatIndex].transform.localPosition;
		goats[aiSelectedGoatIndex].transform.localPosition = (Vector3)vals;
		objGt.animHintRepeatCount --;
		if(objGt.animHintRepeatCount > 0 && MODECONSTANTS.PLAY_MODE == 3){
			iTween.MoveTo (goats [aiSelectedGoatIndex],iTween.Hash("position",tempFrom,"islocal",true,
				"time",0.7f,"delay",0.3f,"oncomplete","OnHintGoatTweenCompleted","oncompletetarget",objGt.gameObject,
				"oncompleteparams",vals));
		}else{
			objGt.animHintRepeatCount = 0;
		}
	}

	/// <summary>
	/// Applies one message from the online opponent; a missing PM becomes 0, which matches no case.
	/// Cases 2, 3 and 4 replay a placement, goat move or tiger move through the same methods local
	/// clicks use, then answer PM:13 and clear isWantAcknowledge. Indices are range-checked first,
	/// so an out-of-range move is skipped, but the answer is still sent.
	/// </summary>
	public void receiveTheData(Dictionary<string,string> data) {

		int powerPlaymode = 0;
		if(data.ContainsKey("PM"))
		{
			powerPlaymode = int.Parse(data["PM"]);
		}
		switch(powerPlaymode)
		{
		case 2:
			Debug.Log("===PLACE_THE_ALL_GOATS====");
			if(data.ContainsKey("sPI"))
			{
				int tempPlacePosition=int.Parse(data["sPI"]);
				if(isIndexInRange(tempPlacePosition, spot.Length))
				{
					placeTheAllGoat(tempPlacePosition);
				}
			}
			objGt.isWantAcknowledge=false;
			GooglePlayRTMScript.sendTheData("PM:"+13);
			break;
		case 4:
			Debug.Log("===TIGERS_TURN====");
			int tempTigerIndex=-1;
			int tempToPosition=-1;
			if(data.ContainsKey("tTI"))
			{
				tempTigerIndex=int.Parse(data["tTI"]);
			}
			if(data.ContainsKey("tTP"))
			{
				tempToPosition=int.Parse(data["tTP"]);
			}
			Debug.Log("tempTigerIndex:"+tempTigerIndex);
			Debug.Log("tempToPosition:"+tempToPosition);

			// tTP:-1 means a selection only; it sets fromPosition, which the later move message
			// needs, since that move is applied only while fromPosition is a valid spot.
			if(tempTigerIndex!=-1&&tempToPosition==-1)
			{
				if(isIndexInRange(tempTigerIndex, nooftigers))
				{
					Debug.Log("=====selectTheTiger called======");
					selectTheTiger(tempTigerIndex);
				}
			}
			else if(tempToPosition!=-1)
			{
				if(isIndexInRange(tempTigerIndex, nooftigers) && isIndexInRange(tempToPosition, spot.Length)
				   && isIndexInRange(fromPosition, spot.Length))
				{
					selectedTigerIndex=tempTigerIndex;
					Debug.Log("=====placeTheTiger called======");
					placeTheTiger(tempToPosition);
				}
			}
			

			objGt.isWantAcknowledge=false;
			GooglePlayRTMScript.sendTheData("PM:"+13);
			break;
		case 3:
			Debug.Log("===GOATS_TURN====");
			int tempGoatIndex=-1;
			int tempGoatPosition=-1;

			if(data.ContainsKey("tGI"))
			{
				tempGoatIndex=int.Parse(data["tGI"]);
			}
			if(data.ContainsKey("tGP"))
			{
				tempGoatPosition=int.Parse(data["tGP"]);
			}

			Debug.Log("tempGoatIndex:"+tempGoatIndex);
			Debug.Log("tempGoatPosition:"+tempGoatPosition);

			// As for tigers, tGP:-1 only selects. A move is applied only to an EMPTY target, and
			// placeTheGoat still checks adjacency and repetition.
			if(tempGoatIndex!=-1&&tempGoatPosition==-1)
			{
				if(isIndexInRange(tempGoatIndex, Mathf.Min(noofgoats, goats.Length)))
				{
					Debug.Log("=====selectTheGoat called======");
					selectTheGoat(tempGoatIndex);
				}
			}
			else if(tempGoatPosition!=-1)
			{
				if(isIndexInRange(tempGoatIndex, Mathf.Min(noofgoats, goats.Length)) && isIndexInRange(tempGoatPosition, spot.Length)
				   && isIndexInRange(fromPosition, spot.Length) && spot[tempGoatPosition]==MODECONSTANTS.EMPTY)
				{
						selectedGoatIndex=tempGoatIndex;
					Debug.Log("=====placeTheGoat called======");
					placeTheGoat(tempGoatPosition);
				}
			}
			objGt.isWantAcknowledge=false;
			GooglePlayRTMScript.sendTheData("PM:"+13);
			break;

		// A received time is applied only while the opponent's clock is shown and only if it is
		// lower, so this message never raises the shown time. Example: with 40 shown, 38 is
		// applied and 45 is ignored.
		case 11:
			if(objGt.objOppOrangeRoundRect.gameObject.activeSelf && data.ContainsKey("tM") && float.Parse(data["tM"]) < objGt.timeLeft)
			{
				objGt.timeLeft = float.Parse(data["tM"]);
				if(objGt.objPlayerOrangeRoundRect.gameObject.activeSelf)
				{
					objGt.myTimerLabel.text = "" + (int)objGt.timeLeft;
				}
				else
				{
					objGt.opponentTimerLabel.text = "" + (int)objGt.timeLeft;
				}
			}
			break;

		case 12:
			objGt.gotoGameOverBy(3);
			counter = 8;
			break;

		// The opponent used buy-back; the controller's powerUpToBuyBackGoats mirrors it here.
		case 5:
			if(data.ContainsKey("noofgoat"))
			{
				int noOfGoat = int.Parse(data["noofgoat"]);
				objGt.powerUpToBuyBackGoats();
			}
			break;

		case 6:
			objGt.powerUpToLeapTheTiger();
			break;

		// The received tValue becomes the shown time before the controller applies the time
		// extension.
		case 7:
			objGt.objOppOrangeRoundRect.gameObject.SetActive(true);
			if(data.ContainsKey("tValue"))
			{
				objGt.timeLeft = float.Parse(data["tValue"]);
				if(objGt.objPlayerOrangeRoundRect.gameObject.activeSelf)
				{
					objGt.myTimerLabel.text = "" + (int)objGt.timeLeft;
				}
				else
				{
					objGt.opponentTimerLabel.text = "" + (int)objGt.timeLeft;
				}
				objGt.powerUpToTimeExtension();
			}
			break;

		// A timer game-over is applied only while GAME_MODE is still 6, so it cannot replace an
		// ending that has already happened.
		case 14:
			if(MODECONSTANTS.GAME_MODE == 6)
			{
				objGt.isGameOverByTimer = true;
				objGt.isGameOverByYou = false;
				objGt.gotoGameOverBy(2);
			}
			objGt.isWantAcknowledge=false;
			GooglePlayRTMScript.sendTheData("PM:"+13);
			break;

		// Rematch request. With yesCanRestart 0 it is declined with PM:10 when the coin balance
		// does not exceed lastRaisedBetValue; otherwise the popup is shown and the state becomes
		// 2. With 1 the game restarts at once and the state becomes 3.
		case 8:
			if(objGt.yesCanRestart == 0)
			{
				if(long.Parse(CONTROLLER.coinsValue) <= MainMenu.instance.lastRaisedBetValue)
				{
					GooglePlayRTMScript.sendTheData("PM:" + 10);
				}
				else
				{
					objGt.yesCanRestart = 2;
					objGt.objPlayAgainScript.showThePlayagainPopup();
				}
			}
			else if(objGt.yesCanRestart == 1)
			{
				objGt.yesCanRestart = 3;
				objGt.restartTheGame();
			}
			break;

		case 9:
			objGt.yesCanRestart = 3;
			objGt.restartTheGame();
			break;

		// Rematch declined: a toast is shown when native support exists, the play-again UI is
		// hidden and the room is left.
		case 10:
			if(MainMenu.instance.objNative != null)
			{
				MainMenu.instance.objNative.Call("showTheToast", "Your opponent don't want to play again.", 1);
			}
			objGt.hideThePlayAgainOption();
			objGt.uiLabelPlayAgainPleaseWait.gameObject.SetActive(false);
			GooglePlayRTMScript.leaveTheRoom();
			break;
		}
	}

	/// <summary>
	/// True for 0 &lt;= index &lt; length, so -1, which messages use for none, is rejected.
	/// </summary>
	private bool isIndexInRange(int index, int length) {
		return index >= 0 && index < length;
	}

	/// <summary>
	/// Picks the AI's next placement spot. The first goat goes to 0 or 7. Later goats try each
	/// EMPTY spot in random order with a trial goat on it. Candidates passing isSafeBoardForGoat
	/// beat failing ones, then a lower doubleCheck wins, then fewer tiger steps from
	/// getMoveValueForGoat, and a zero step count always replaces the choice. Later goats get -1
	/// only when no spot is EMPTY.
	/// </summary>
	private int findPlaceForGoat() {
		int [] cornerPositions = new int[] {0,7,9};

		int bestSpotToPlaceGoat = -1;
		if (goatPlacingIndex == 0) {
			// Random.Range(0, 2) returns 0 or 1, so only spots 0 and 7 are drawn, and the loop
			// redraws until the drawn spot is EMPTY; at the start the tiger holds 0.
			bestSpotToPlaceGoat = cornerPositions[Random.Range(0, 2)];
			while (spot [bestSpotToPlaceGoat] != MODECONSTANTS.EMPTY) {
				bestSpotToPlaceGoat =cornerPositions[Random.Range(0, 2)];
			}
			return bestSpotToPlaceGoat;
		}
		int [] checkPositions = new int[] {0, 1, 2, 3, 4, 5, 6, 7, 8, 9};

		if (goatPlacingIndex > 0) {
			//Starts Fisher-Yates shuffel
			for (int i = 0; i < checkPositions.Length - 1; i++) {
				// j is drawn from i to the last index, which gives every order the same chance, so
				// ties between equal scores are broken at random.
				int j = i +UnityEngine.Random.Range(0,checkPositions.Length - i);// random element
				int swapTemp = checkPositions[i]; //swap
				checkPositions [i] = checkPositions [j];
				checkPositions [j] = swapTemp;
			}
			// temp is {best spot, its tiger step count}. minChances starts at 15, so the first
			// failing candidate with a threat below 15 is taken.
			int[] temp = new int[] { -1, 12 };

			bool isSafe = false;
			int minChances = 15;
			for (int n = 0; n < checkPositions.Length; n++) {
				int j = checkPositions [n];
				if (spot [j] == MODECONSTANTS.EMPTY) {
					// Trial placement: the goat is put on j, the board is scored, and j is emptied
					// again at the end of the iteration.
					spot [j] = MODECONSTANTS.GOAT;
					int a = getMoveValueForGoat ();
					int chance = doubleCheck ();
					if (isSafeBoardForGoat ()) {
						if (!isSafe || a == 0) {
							temp [0] = j;
							temp [1] = a;
							isSafe = true;
							minChances = chance;
						} else if (chance < minChances) {
							temp [0] = j;
							temp [1] = a;
							minChances = chance;
							isSafe = true;
						} else if (temp [1] > a) {
							temp [0] = j;
							temp [1] = a;
							minChances = chance;
							isSafe = true;
						}
					} else {
						// Candidates that fail isSafeBoardForGoat compete only until a passing one
						// has been seen.
						if (!isSafe) {
							if (chance < minChances) {
								temp [0] = j;
								temp [1] = a;
								minChances = chance;
							} else if (temp [1] > a) {
								temp [0] = j;
								temp [1] = a;
								minChances = chance;
							}
						}
					}
					// Makes sure some EMPTY spot is returned even when no comparison picked one.
					if (temp [0] == -1) {
						temp [0] = j;
						temp [1] = 12;
					}
					spot [j] = MODECONSTANTS.EMPTY;
				}
			}
			bestSpotToPlaceGoat = temp [0];
		}
		return bestSpotToPlaceGoat;

	}

	/// <summary>
	/// Returns the target of the AI goat move, or -1 if no goat has an EMPTY neighbour. Every goat
	/// and EMPTY neighbour is tried in random order as a trial move. A candidate passes when
	/// isSafeBoardForGoat holds and doubleCheck is at most 1. Passing beats failing, then lower
	/// threat, then fewer tiger steps, then a lower getGoatPlaceValue for the vacated spot. It also
	/// sets aiSelectedGoatIndex and shifts lastMoves.
	/// </summary>
	private int findMoveforGoat() {

		int[] checkPositions = new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
		//Starts Fisher-Yates shuffel
		for (int i = 0; i < checkPositions.Length - 1; i++) {
			int j = i +UnityEngine.Random.Range(0,checkPositions.Length - i);// random element
			int swapTemp = checkPositions[i]; //swap
			checkPositions[i] = checkPositions[j];
			checkPositions[j] = swapTemp;
		}
		aiSelectedGoatIndex = -1;
		// temp is {from, to, tiger step count, place value of the vacated spot}.
		int[] temp = new int[] {-1,-1,12,0};
		bool isSafe = false;
		int minChances = 12;
		bool isRepetitionStatus = false;
		for (int n = 0; n < checkPositions.Length; n++) {
			int j = checkPositions[n];
			// Measured before the goat leaves j: the captures a tiger standing on j would have, so
			// on ties the move leaving the less exposed hole is taken.
			int oldPlaceValue =getGoatPlaceValue(j);
			if (spot [j] == MODECONSTANTS.GOAT) {
				for (int b = 0; b < 4; b++) {
					// A passing move that leaves the tiger no step cannot be bettered, so the scan
					// stops there.
					if(isSafe&&temp[2]==0){
						n = checkPositions.Length;
						break;
					}
					int toPosition =goatSpotLinks [j, b];
					if (toPosition != -1 && spot [toPosition] == MODECONSTANTS.EMPTY) {
						int fromPosition = j;
						spot [fromPosition] = MODECONSTANTS.EMPTY;
						spot [toPosition] = MODECONSTANTS.GOAT;
						int moveValue =getMoveValueForGoat ();
						int toPlaceValue =getGoatPlaceValue(toPosition);
						int chance = doubleCheck ();
						if (isSafeBoardForGoat () && chance <= 1) {
							// Once a repeat is met after some candidate exists, isRepetitionStatus
							// stays true for the rest of the scan. After that, a passing move can
							// replace the choice only through the first branch, when there is no
							// passing move yet or the move leaves zero tiger steps.
							if(objGt.isAIRepeatedMovesExceeded(j, toPosition)&&(temp [0] != -1)){
								isRepetitionStatus = true;
							}
							if (!isSafe || moveValue == 0) {
								temp [0] = fromPosition;
								temp [1] = toPosition;
								temp [2] = moveValue;
								temp[3] = oldPlaceValue;
								isSafe = true;
								minChances = chance;
							} else if (chance < minChances && isRepetitionStatus==false) {
								temp [0] = fromPosition;
								temp [1] = toPosition;
								temp [2] = moveValue;
								temp[3] = oldPlaceValue;
								isSafe = true;
								minChances = chance;
							} else if (temp [2] > moveValue && isRepetitionStatus==false) {
								temp [0] = fromPosition;
								temp [1] = toPosition;
								temp [2] = moveValue;
								temp[3] = oldPlaceValue;
								minChances = chance;
							} else if (temp [2] == moveValue && temp[3] >= oldPlaceValue && isRepetitionStatus==false) {
								temp [0] = fromPosition;
								temp [1] = toPosition;
								temp [2] = moveValue;
								temp[3] = oldPlaceValue;
								minChances = chance;
							}
						} else if (!isSafe) {
							// Failing moves compete only while no passing move has been found.
							if (chance < minChances) {
								temp [0] = fromPosition;
								temp [1] = toPosition;
								temp [2] = moveValue;
								temp[3] = oldPlaceValue;
								minChances = chance;
							} else if (temp [2] > moveValue) {
								temp [0] = fromPosition;
								temp [1] = toPosition;
								temp [2] = moveValue;
								temp[3] = oldPlaceValue;
								minChances = chance;
							} else if (temp [2] == moveValue && temp[3] > oldPlaceValue) {
								temp [0] = fromPosition;
								temp [1] = toPosition;
								temp [2] = moveValue;
								temp[3] = oldPlaceValue;
								minChances = chance;
							}
						}
						// Falls back to the first move tried, with 12 written as its step count.
						if (temp [0] == -1) {
							temp [0] = fromPosition;
							temp [1] = toPosition;
							temp [2] = 12;
						}
						// Undoes the trial move so the next candidate sees the real board.
						spot [fromPosition] = MODECONSTANTS.GOAT;
						spot [toPosition] = MODECONSTANTS.EMPTY;
					}
				}
			}
		}

		// Maps the chosen start spot back to a goat index through positionInBoard.
		for (int i = 0; i < goats.Length; i++)
		{
			int fromPosition=goats[i].GetComponent<GoatProperties>().positionInBoard;
			if(fromPosition==temp[0])
			{
				aiSelectedGoatIndex=i;
				break;
			}
		}
		lastMoves [2,0] = lastMoves [1,0];
		lastMoves [2,1] = lastMoves [1,1];
		lastMoves [1,0] = lastMoves [0,0];
		lastMoves [1,1] = lastMoves [0,1];
		lastMoves [0,0] = temp [0];
		lastMoves [0,1] = temp [1];


		return temp[1];
	}



    /**
	 * currently only finds upto 2 level of hitting
	 */
    public int doubleCheck() {
        // Scores the worst threat one tiger step ahead. Each tiger is moved to each EMPTY
        // neighbour in turn, possibleHit scores the board, and the board is restored; the maximum
        // is returned, or 0 if no tiger can step. Example: if a step from 0 to 2 leaves two goats
        // open to a jump, the result is at least 2.
        int dmax = 0;
		for (byte j=0; j<spot.Length; j++)
		{
			if(spot[j]==MODECONSTANTS.TIGER)
			{
				int i = j;
				for (byte b = 0; b < 4; b++) {

					int toPosition = goatSpotLinks [i, b];
					if(toPosition != -1 && spot[toPosition] == MODECONSTANTS.EMPTY) {
						int fromPosition=i;
						spot[fromPosition] = MODECONSTANTS.EMPTY;
						spot[toPosition] = MODECONSTANTS.TIGER;
						int d = possibleHit();
						spot[fromPosition] = MODECONSTANTS.TIGER;
						spot[toPosition] = MODECONSTANTS.EMPTY;
						if (d > dmax) {
							dmax = d;
						}
					}
				}
			}
		}
        return dmax;
    }
    /**
		 * to get one level max hitting area for all tigers
		 */
    public int possibleHit() {
        // Counts every tiger's jumps on the current board and keeps the landing x and goat y of
        // the last one. If there is exactly one, it tests the goat side's replies: filling x
        // during placement, or otherwise moving each other goat next to x into x. Each reply that
        // leaves isSafeBoardForGoat false adds 1, so one jump whose landing, once filled, still
        // leaves a goat open scores 2.
        short d = 0;
        int x =-1, y = -1;
        for (byte j=0; j<spot.Length; j++)
		{
			if(spot[j]==MODECONSTANTS.TIGER)
			{
				if(j==0)
				{
					for (byte i = 0; i < 4; i++) {
						int toPosition = goatSpotLinks [j, i];
						if (toPosition != -1 && spot[toPosition] == MODECONSTANTS.GOAT) {
							int temp1 = goatSpotLinks[toPosition,2];
							if ((temp1 != -1) && (spot[temp1] == MODECONSTANTS.EMPTY)) {
								x = temp1;
								y = toPosition;
								d++;
							}
						}
					}
				}
				else
				{
					for (byte i = 0; i < 4; i++) {
						int toPosition = goatSpotLinks[j,i];
						if (toPosition != -1 && spot[toPosition] == MODECONSTANTS.GOAT) {
							int temp1 = goatSpotLinks[toPosition,i];
							if ((temp1 != -1) && (spot[temp1] == MODECONSTANTS.EMPTY)) {
								x = temp1;
								y = toPosition;
								d++;
							}
						}
					}
				}
			}
		}

        if (d == 1) {
			if (MODECONSTANTS.PLAY_MODE == 2) {
				spot[x] = MODECONSTANTS.GOAT;
				if (!isSafeBoardForGoat ()) {
					d++;
				}
				spot[x] = MODECONSTANTS.EMPTY;
			} else {
				// Each trial move into x is undone at once, so the board is unchanged on return.
				for (byte i = 0; i < 4; i++) {
					int temp1 = goatSpotLinks[x,i];
					if ((temp1 != -1) && (temp1!=y) && (spot[temp1] == MODECONSTANTS.GOAT)) {

						spot [x] = MODECONSTANTS.GOAT;
						spot [temp1] = MODECONSTANTS.EMPTY;
						if (!isSafeBoardForGoat ()) {
							d++;
						}
						spot [x] = MODECONSTANTS.EMPTY;
						spot [temp1] = MODECONSTANTS.GOAT;
					}
				}
			}
        }
        return d;
    }
        
    /// <summary>
    /// Counts the jumps a tiger standing on position would have: neighbours holding a goat with an
    /// EMPTY spot beyond on the same line, using column 2 beyond when position is the apex.
    /// Example: position 4 with a goat on 5 and 6 EMPTY gives 1.
    /// </summary>
    public int getGoatPlaceValue(int position) {
		int temp = 0;
		for (int i = 0; i < 4; i++) {
			int gnext =goatSpotLinks [position,i];
			if(gnext != -1 && spot[gnext] == MODECONSTANTS.GOAT) {
				int gfirst = position == 0 ? 2 : i;
				int gend = goatSpotLinks [gnext, gfirst];
				if (gend != -1 && spot[gend] == MODECONSTANTS.EMPTY) {
					temp++;
				}
			}
		}
		return temp;

	}
    
    /// <summary>
    /// Adds up the EMPTY neighbours of every tiger spot, which is the number of plain steps the
    /// tiger side has; 0 means no tiger can step.
    /// </summary>
    private int getMoveValueForGoat() {
        int value = 0;
        for (byte tt = 0; tt < spot.Length; tt++) {
            if (spot[tt] == MODECONSTANTS.TIGER) {
                for (byte i = 0; i < 4; i++) {
                    int toPosition =goatSpotLinks[tt,i];
                    if (toPosition != -1 && spot[toPosition] == MODECONSTANTS.EMPTY) {
                        value++;
                    }
                }
            }
        }

        return value;
    }

    /// <summary>
    /// Returns false on either of two patterns around a goat on a scanned spot: a tiger on one side
    /// with the opposite side EMPTY, or tigers on both opposite sides where either tiger has an
    /// EMPTY neighbour in a shared column. Example: a goat on 5, a tiger on 4 and 6 EMPTY gives
    /// false. Leaving out spot 0 keeps every scanned row in the column order where (b + 2) % 4 is
    /// the opposite direction.
    /// </summary>
    private bool isSafeBoardForGoat() {

			bool isSafe = true;
			int[] checkPositions =new int[]{ 1, 2,3, 4,5,6,8 };
        for (int n = 0; n < checkPositions.Length; n++) {
				int i = checkPositions [n];
				if (spot [i] == MODECONSTANTS.GOAT) {
					for (byte b = 0; b < 4; b++) {
						int toPosition = goatSpotLinks [i, b];
						int oppositeToPosition =goatSpotLinks[i,(b+2)%4];
						if ((toPosition != -1) && (spot[toPosition] == MODECONSTANTS.EMPTY)) {
							if ((oppositeToPosition != -1) && (spot [oppositeToPosition] == MODECONSTANTS.TIGER)) {
									return isSafe=false;
							}
						}
					}
				}
			}

			for (int n = 0; n < checkPositions.Length; n++) {
			int i = checkPositions [n];
				if ((spot [i] == MODECONSTANTS.GOAT)) {
					for (byte b = 0; b < 4; b++) {
						int firstGoat =goatSpotLinks[i,b];
						int secondGoat =goatSpotLinks[i,(b+2)%4];
						if (((firstGoat != -1) && (spot[firstGoat] == MODECONSTANTS.TIGER))
						    && ((secondGoat != -1) && (spot[secondGoat] == MODECONSTANTS.TIGER))) {
							for (byte p = 0; p < 4; p++) {
								int firstTigerMove = goatSpotLinks[firstGoat,p];
								int secondTigerMove = goatSpotLinks[secondGoat,p];
								if ((firstTigerMove != -1) && (spot [firstTigerMove] == MODECONSTANTS.EMPTY) ||
									((secondTigerMove != -1) && (spot[secondTigerMove] == MODECONSTANTS.EMPTY))) {
									return isSafe = false;
								}

							}
						}
					
					}
				}
			}
		return isSafe;
		}
	}
