/*
 * Runs one game of tigers and goats on a 5×5 grid of 25 spots: it builds the spot coordinates and
 * the neighbour, jump and leap tables, then drives turns through MODECONSTANTS.PLAY_MODE, where 2
 * places a goat, 3 moves a goat and 4 moves a tiger. update() reads taps or counts down the shared
 * counter for the computer side, then hands off to the place/select/move helpers, which write the
 * spot occupancy array and start iTween moves. The tween callbacks hand the turn to the other side
 * and call checkTheGameover. Online moves are sent as "key:value" strings and come back through
 * receiveTheData, which replays them through the same helpers. The AI goat and tiger pick moves by
 * trying each candidate on the spot array and undoing it.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Uses the spot array, link tables and static piece arrays inherited from BoardProperties. The
/// static goat, tiger and spot GameObject arrays persist across resets and are only looked up where
/// an entry is still null.
/// </summary>
public class SquareBoard:BoardProperties {

	/// <summary>
	/// Added to every x coordinate built in Start, so it has to be set before Start runs; the same
	/// holds for offsetY, which moves the whole grid down by 38 units by default.
	/// </summary>
	public float offsetX;
	public float offsetY = -38.0f;

	/// <summary>
	/// Owner passed to the constructor; holds the UI labels, timers, animation flags and the
	/// repeated-move bookkeeping this board reads and writes.
	/// </summary>
	private GoatsAndTigers objGt;
	/// <summary>
	/// Goat chosen by the last findMoveforGoat call; read by the AI move in update case 3, by the
	/// goat hint and by its tween callback, so those must follow a findMoveforGoat call.
	/// </summary>
	private int aiSelectedGoatIndex;


	/// <summary>
	/// History of the last three AI goat moves as {from, to} pairs, newest in row 0;
	/// findMoveforGoat shifts rows down by one each call, and -1 marks an empty entry.
	/// </summary>
	public int [,] lastMoves = {{-1,-1},{-1,-1},{-1,-1}};


	public SquareBoard(GoatsAndTigers objGt1) {
		
		this.objGt = objGt1;
	}


	/// <summary>
	/// Must run before update: it fills spotXYZ, goatSpotLinks, tigerSpotLinks and tigerLeapLinks,
	/// then resets pieces and turn state. Spot index is row*5+column with row 0 at the top.
	/// </summary>
	public void Start () {
		//This will used for tiger and goat linkage with spots across the board
		this.spotXYZ = new List<Vector3>();
		// Five rows of five spots roughly 134 units apart, top row at y 235 and left column at x
		// -270, each shifted by the offsets; the list order must match the spot indices used by
		// every link table.
		spotXYZ.Add(new Vector3(-270+ offsetX,235 + offsetY,0));
		spotXYZ.Add(new Vector3(-135+ offsetX,235 + offsetY,0));
		spotXYZ.Add(new Vector3(-1+ offsetX,235 + offsetY,0));
		spotXYZ.Add(new Vector3(133+ offsetX,235 + offsetY,0));
		spotXYZ.Add(new Vector3(268+ offsetX,234 + offsetY,0));

		spotXYZ.Add(new Vector3(-268+ offsetX,118 + offsetY,0));
		spotXYZ.Add(new Vector3(-135+ offsetX,117 + offsetY,0));
		spotXYZ.Add(new Vector3(-1+ offsetX,117 + offsetY,0));
		spotXYZ.Add(new Vector3(134+ offsetX,118 + offsetY,0));
		spotXYZ.Add(new Vector3(268+ offsetX,117 + offsetY,0));

		spotXYZ.Add(new Vector3(-269+ offsetX,1 + offsetY,0));
		spotXYZ.Add(new Vector3(-135+ offsetX,1 + offsetY,0));
		spotXYZ.Add(new Vector3(0+ offsetX,0 + offsetY,0));
		spotXYZ.Add(new Vector3(133+ offsetX,2 + offsetY,0));
		spotXYZ.Add(new Vector3(268+ offsetX,0 + offsetY,0));

		spotXYZ.Add(new Vector3(-269+ offsetX,-116 + offsetY,0));
		spotXYZ.Add(new Vector3(-135+ offsetX,-116 + offsetY,0));
		spotXYZ.Add(new Vector3(0+ offsetX,-116 + offsetY,0));
		spotXYZ.Add(new Vector3(133+ offsetX,-115 + offsetY,0));
		spotXYZ.Add(new Vector3(268+ offsetX,-116 + offsetY,0));

		spotXYZ.Add(new Vector3(-269+ offsetX,-234 + offsetY,0));
		spotXYZ.Add(new Vector3(-135+ offsetX,-234 + offsetY,0));
		spotXYZ.Add(new Vector3(0+ offsetX,-234 + offsetY,0));
		spotXYZ.Add(new Vector3(133+ offsetX,-234 + offsetY,0));
		spotXYZ.Add(new Vector3(268+ offsetX,-233 + offsetY,0));

		// Eight neighbours per spot, -1 where there is no line. Direction index runs
		// counter-clockwise from up: 0 up, 1 up-left, 2 left, 3 down-left, 4 down, 5 down-right, 6
		// right, 7 up-right, so direction d and (d+4)%8 are opposites. Spot 6 (row 1, column 1)
		// reads {1,0,5,10,11,12,7,2}. Only spots whose row plus column is even have diagonal
		// entries.
		this.goatSpotLinks = new int[,] {
			//0
			{-1,-1,-1,-1,5,6,1,-1},
			//1
			{-1,-1,0,-1,6,-1,2,-1},
			//2
			{-1,-1,1,6,7,8,3,-1},
			//3
			{-1,-1,2,-1,8,-1,4,-1},
			//4
			{-1,-1,3,8,9,-1,-1,-1},

			//5
			{0,-1,-1,-1,10,-1,6,-1},
			//6
			{1,0,5,10,11,12,7,2},
			//7
			{2,-1,6,-1,12,-1,8,-1},
			//8
			{3,2,7,12,13,14,9,4},
			//9
			{4,-1,8,-1,14,-1,-1,-1},

			//10
			{5,-1,-1,-1,15,16,11,6},
			//11
			{6,-1,10,-1,16,-1,12,-1},
			//12
			{7,6,11,16,17,18,13,8},
			//13
			{8,-1,12,-1,18,-1,14,-1},
			//14
			{9,8,13,18,19,-1,-1,-1},

			//15
			{10,-1,-1,-1,20,-1,16,-1},
			//16
			{11,10,15,20,21,22,17,12},
			//17
			{12,-1,16,-1,22,-1,18,-1},
			//18
			{13,12,17,22,23,24,19,14},
			//19
			{14,-1,18,-1,24,-1,-1,-1},

			//20
			{15,-1,-1,-1,-1,-1,21,16},
			//21
			{16,-1,20,-1,-1,-1,22,-1},
			//22
			{17,16,21,-1,-1,-1,23,18},
			//23
			{18,-1,22,-1,-1,-1,24,-1},
			//24
			{19,18,23,-1,-1,-1,-1,-1}};

		// For each spot and direction, the landing spot of a jump: two steps along the same
		// direction, or -1 when either step leaves the board.
		this.tigerSpotLinks = new int[25,8];

		for(int i=0;i<25;i++)
		{
			for(int j=0;j<8;j++)
			{
				int tempValue = this.goatSpotLinks[i,j];
				if(tempValue != -1)
				{
					// Example: spot 0 direction 4 (down) gives neighbour 5, and 5 down gives 10,
					// so a tiger on 0 jumping a goat on 5 lands on 10.
					int finalValue = this.goatSpotLinks[tempValue,j];
					tigerSpotLinks[i,j]=finalValue;
				}
				else
				{
					tigerSpotLinks[i,j]=-1;
				}
			}
		}

		// Four leap targets per spot, filled only for spots with no diagonal lines; they are the
		// diagonal spots next to it. Spot 7 (row 1, column 2) can leap to 1, 3, 11 and 13.
		// placeTheTiger reads this only while the tiger-leap power-up is active.
		this.tigerLeapLinks = new int[,] {
			
			//0
			{-1,-1,-1,-1},
			{5,7,-1,-1},
			{-1,-1,-1,-1},
			{7,9,-1,-1},
			{-1,-1,-1,-1},

			{1,11,-1,-1},
			{-1,-1,-1,-1},
			{1,3,11,13},
			{-1,-1,-1,-1},
			{3,13,-1,-1},
			//10
			{-1,-1,-1,-1},
			{5,7,15,17},
			{-1,-1,-1,-1},
			{7,9,17,19},
			{-1,-1,-1,-1},

			{11,21,-1,-1},
			{-1,-1,-1,-1},
			{11,13,21,23},
			{-1,-1,-1,-1},
			{13,23,-1,-1},
			//20
			{-1,-1,-1,-1},
			{15,17,-1,-1},
			{-1,-1,-1,-1},
			{17,19,-1,-1},
			{-1,-1,-1,-1}
			};


		// Piece objects and counters are set last because they need spotXYZ for their positions.
		resetToInitialPosition();
	}

	/// <summary>
	/// Puts the board back to the opening state: gameplay screen shown and result pages hidden, 20
	/// goats waiting off the board, four tigers on the corners 0, 4, 20 and 24, all other spots
	/// empty, and PLAY_MODE 2 with counter 50 so the game opens with goat placement.
	/// </summary>
	private void resetToInitialPosition()
	{
		MainMenu.instance.obj_ResultScreens.SetActive(false);
		MainMenu.instance.gameObject.SetActive(false);
		MainMenu.instance.obj_GamePlay.SetActive(true);
		CONTROLLER.objCurrentPage = MainMenu.instance.obj_GamePlay;
		
		// Clears the game-over and turn-timer flags on the owner so a restarted game does not
		// start finished.
		this.objGt.isGameOverByTimer = false;
		this.objGt.isGameOverByYou = false;
		this.objGt.counterToTurnTimer = 0;

		MODECONSTANTS.nooftakenmoves = 0;
		MODECONSTANTS.takenTimesInSeconds = 0.0f;
		MODECONSTANTS.HUN_TO_WIN = 5;

		this.objGt.obj_MP_WonPage.SetActive(false);
		this.objGt.obj_MP_LosePage.SetActive(false);
		this.objGt.obj_SP_WonPage.SetActive(false);
		this.objGt.obj_SP_LosePage.SetActive(false);

		/// to setup the goats
		BoardProperties.noofgoats = 20;
		if(BoardProperties.goats == null)
		{
			BoardProperties.goats = new GameObject[MODECONSTANTS.MAX_GOATS];
		}
		// Goats with index below noofgoats are rescaled and parked on spot 0's coordinates; every
		// goat is then whitened and hidden, so all of them start off the board until placed.
		for (byte i=0;i<MODECONSTANTS.MAX_GOATS;i++)
		{
			if(BoardProperties.goats[i] == null)
			{
				// Unity's GameObject.Find only returns active objects, so the lookup has to
				// succeed once while the pieces are still active; the result is kept in the static
				// array and reused on later resets.
				BoardProperties.goats [i] = GameObject.Find (MODECONSTANTS.tempString[3] + i);
			}
			if(i<BoardProperties.noofgoats)
			{
				BoardProperties.goats[i].transform.localScale = MainMenu.instance.animScript.toScale;
				BoardProperties.goats [i].transform.localPosition = this.spotXYZ [0];

			}
			//by default goats should be placed angain
			BoardProperties.goats [i].GetComponent<UISprite>().color = BoardProperties.colorWhite;
			BoardProperties.goats [i].SetActive (false);
		}

		if(BoardProperties.goatSelection == null)
		{
			BoardProperties.goatSelection = GameObject.Find (MODECONSTANTS.tempString[7]);
		}
		BoardProperties.goatSelection.SetActive(false);

		if(BoardProperties.tigerSelection == null)
		{
			BoardProperties.tigerSelection = GameObject.Find("Selection_Tiger");
		}
		BoardProperties.tigerSelection.SetActive(false);

		BoardProperties.goatPlacingIndex = 0;
		BoardProperties.onboardGoats = 0;
		MODECONSTANTS.huntedgoats = 0;
		objGt.goatsLeftWidget.gameObject.SetActive(true);
		this.objGt.goatsLeftLabel.text = ""+BoardProperties.noofgoats;
		this.objGt.uiLabelGoatsKilled.text = ""+MODECONSTANTS.huntedgoats+"/"+MODECONSTANTS.HUN_TO_WIN;

		// Always 25, the number of coordinates built in Start; spot is sized from it only the
		// first time, so later resets overwrite the same array.
		noofspots = this.spotXYZ.Count;

		if(BoardProperties.spotObjects == null)
		{
			BoardProperties.spotObjects = new GameObject[MODECONSTANTS.MAX_SPOTS];
		}

		if(spot == null)
		{
			spot = new int[noofspots];
		}

		//to setup the spots
		for(byte i=0;i<MODECONSTANTS.MAX_SPOTS;i++)
		{
			// Spot objects beyond noofspots are hidden; the ones in use are moved to their
			// coordinates and marked empty before any piece is written into spot.
			if(BoardProperties.spotObjects[i] == null)
			{
				BoardProperties.spotObjects[i] = GameObject.Find(MODECONSTANTS.tempString[2]+i);
			}
			if(i<noofspots)
			{
				BoardProperties.spotObjects[i].SetActive(true);
				BoardProperties.spotObjects[i].transform.localPosition = this.spotXYZ[i];
				spot[i] = MODECONSTANTS.EMPTY;
			}
			else
			{
				BoardProperties.spotObjects[i].SetActive(false);
			}
		}

		// Tiger i goes to corner toTigerIndexArray[i], so tiger 0 is on spot 0, 1 on 4, 2 on 20
		// and 3 on 24; its positionInBoard and the spot entry are set together and must stay in
		// step from here on.
		nooftigers = 4;

		//all the tigers should be at 4 corners by default
		int[] toTigerIndexArray = new int[] {0,4,20,24};

		if(BoardProperties.tigers == null)
		{
			BoardProperties.tigers = new GameObject[MODECONSTANTS.MAX_TIGERS];
		}
		//to setup the tigers
		for(byte i=0;i<MODECONSTANTS.MAX_TIGERS;i++)
		{
			if(BoardProperties.tigers[i] == null)
			{
				BoardProperties.tigers[i] = GameObject.Find("Tiger"+i);
			}
			if(i>= nooftigers)
			{
				BoardProperties.tigers[i].SetActive(false);
			}
			else
			{
				BoardProperties.tigers[i].SetActive(true);
				BoardProperties.tigers[i].transform.localScale = MainMenu.instance.animScript.toScale;
				BoardProperties.tigers[i].transform.localPosition = this.spotXYZ[toTigerIndexArray[i]];
				BoardProperties.tigers[i].GetComponent<TigerProperties>().positionInBoard = toTigerIndexArray[i];
				spot[toTigerIndexArray[i]] = MODECONSTANTS.TIGER;
			}
		}
		// Recounted by findTigerCornered after each turn; the label reads cornered/total, here
		// "0/4".
		MODECONSTANTS.nooftigersCornered = 0;
		objGt.tigersCorneredLabel.text = ""+MODECONSTANTS.nooftigersCornered+"/"+nooftigers;

		BoardProperties.selectedGoatIndex = -1;
		BoardProperties.selectedTigerIndex = -1;
		fromPosition = -1;
		toPosition = -1;

		// GAME_MODE 6 is the value receiveTheData checks before accepting a timeout; GAME_MODE 8
		// elsewhere stops further turns.
		MODECONSTANTS.GAME_MODE = 6;
		MODECONSTANTS.PLAY_MODE = 2;
		// counter is decremented once per update call and delays the first computer action by 50
		// calls.
		counter = 50;
	}

	/// <summary>
	/// Turn dispatcher run on every call. Each case either reads the local player's tap, sent on in
	/// online games, or waits for counter to reach zero and lets the computer act. The tween
	/// callbacks switch PLAY_MODE, so one move is started per turn.
	/// </summary>
	public new void update() {
		//main play logic. This will be called from update()
		switch(MODECONSTANTS.PLAY_MODE)
		{
		//play init
		case 0:
			break;

		//not used
		case 1:
			break;
			
		//placing the goats
		case 2:
		{
			// Taps are taken here when the local player is the goat side or both sides play on one
			// device; otherwise the goat is computer-driven below. The selected goat is cleared
			// because placement ignores it.
			if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT || MODECONSTANTS.isOfflineTwoplayergame)
			{
				BoardProperties.selectedGoatIndex = -1;
					// Placement stays open after all goats are placed only while a buy-back is
					// pending.
					if(BoardProperties.goatPlacingIndex < BoardProperties.noofgoats || BoardProperties.isBuyGoatPressed)
					{
						//find the place for the goat here
						this.objGt.blinkTheTurnText ();
						if(Input.GetMouseButtonUp(0) && !this.objGt.isGoatAnim)
						{
							// Only taps on objects whose name starts with the spot prefix count;
							// the tapped object's tag holds its spot index as a number.
							if(UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[2]))
							{
								int tempToPosition = int.Parse(UICamera.selectedObject.tag);
								if(spot[tempToPosition] == MODECONSTANTS.EMPTY)
								{
									if(MODECONSTANTS.isTwoPlayerGame)
									{
										// Online placement message, e.g. "PM:2,sPI:12";
										// receiveTheData case 2 replays it on the other device.
										string tempString = "PM:" + MODECONSTANTS.PLAY_MODE + ",";
										tempString = tempString + "sPI:" + tempToPosition;
										GooglePlayRTMScript.sendTheData(tempString);
										

										// Keeps a copy of the message and starts the
										// acknowledgement countdown on the owner; the receiving
										// side answers with "PM:13".
										this.objGt.sentData = tempString;
										this.objGt.isWantAcknowledge = true;
										this.objGt.acknowledgeCounter = CONTROLLER.ackDelay;
										
									}
									placeTheAllGoat(tempToPosition);
								}
							}
						}
					}
			}
			else
			{
				// Computer or remote goat side. Only a local or fake-opponent game lets this board
				// pick a spot itself; otherwise the move arrives through receiveTheData.
				if(BoardProperties.goatPlacingIndex < BoardProperties.noofgoats)
				{
					this.objGt.blinkTheTurnText ();
				}

				if(!MODECONSTANTS.isTwoPlayerGame || GooglePlayRTMScript.isPlayWithFakePlayer )
				{
					// Waits counter calls, then places once; findPlaceForGoat returns -1 only when
					// no spot is empty.
					if(MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.GOAT && counter > 0)
					{
						counter --;
						if(counter == 0)
						{
							int tempToPosition = findPlaceForGoat();
							if(tempToPosition != -1)
							{
								placeTheAllGoat(tempToPosition);
							}
						}
					}
				}
			}
			break;
		}
		//goat movement
		case 3:
		{
			// Goat movement turn. A tap on a goat selects it, a tap on an empty spot moves the
			// selected goat there, and any other tap clears the selection.
			this.objGt.blinkTheTurnText ();
			if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT || MODECONSTANTS.isOfflineTwoplayergame)
			{
				BoardProperties.selectedTigerIndex = -1;
				// Taps are ignored until counter reaches zero, which absorbs the tap that ended
				// the previous turn.
				if(counter > 0)
				{
					counter --;
				}
				if(counter == 0 && Input.GetMouseButtonUp(0) && !this.objGt.isGoatAnim)
				{
					// The goat object's tag is its index in BoardProperties.goats, not its spot.
					if(UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[3]))
					{
						//select the goat
						int tempGoatIndex = int.Parse(UICamera.selectedObject.tag);

						if(MODECONSTANTS.isTwoPlayerGame)
						{

							string tempString = "PM:" +MODECONSTANTS.PLAY_MODE + ",";
							// Select messages carry tGP:-1 so the receiver only selects; the index
							// is kept in goatFromPosition for the later move message.
							this.objGt.goatFromPosition = int.Parse(UICamera.selectedObject.tag);
							tempString = tempString + "tGI:"+ this.objGt.goatFromPosition + ",";
							tempString = tempString + "tGP:" + (-1);
							GooglePlayRTMScript.sendTheData(tempString);
						}
						selectTheGoat(tempGoatIndex);
					}
					else if(BoardProperties.selectedGoatIndex > -1)
					{
						// With a goat selected, only a tap on an empty spot can move it;
						// placeTheGoat then checks adjacency and repetition.
						if(UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[2]))
						{
							//place the goat
							int tempToPosition = int.Parse(UICamera.selectedObject.tag);
							if(spot[tempToPosition] == MODECONSTANTS.EMPTY)
							{
								if(MODECONSTANTS.isTwoPlayerGame)
								{
									// The move is sent only when placeTheGoat accepted it, so a
									// rejected tap sends nothing.
									if(placeTheGoat(tempToPosition))
									{
										string tempString = "PM:" +MODECONSTANTS.PLAY_MODE + ",";
										tempString = tempString + "tGI:"+ this.objGt.goatFromPosition  + ",";
										tempString = tempString + "tGP:" + tempToPosition;
										GooglePlayRTMScript.sendTheData(tempString);

										this.objGt.sentData = tempString;
										this.objGt.isWantAcknowledge = true;
										this.objGt.acknowledgeCounter = CONTROLLER.ackDelay;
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
						//deselecting the goat
						if(BoardProperties.selectedGoatIndex > -1)
						{
							// Tapping outside a goat or spot clears the goat selection and both
							// cached positions.
							BoardProperties.goats[BoardProperties.selectedGoatIndex].SetActive(true);
						}
						BoardProperties.goatSelection.SetActive(false);
						BoardProperties.selectedGoatIndex = -1;
						fromPosition = -1;
						toPosition = -1;
					}
				}
			}
			else
			{
				// Computer goat: after counter calls, findMoveforGoat picks a source goat
				// (aiSelectedGoatIndex) and target; selecting first sets fromPosition for
				// placeTheGoat.
				if(!MODECONSTANTS.isTwoPlayerGame || GooglePlayRTMScript.isPlayWithFakePlayer )
				{
					if(MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.GOAT && counter > 0)
					{
						counter --;
						if(counter == 0)
						{
							int tempToPosition = findMoveforGoat();
							if(tempToPosition != -1)
							{
								selectTheGoat(aiSelectedGoatIndex);
								if(placeTheGoat(tempToPosition))
								{
									// Only moves placeTheGoat accepted are recorded for the AI
									// repetition check.
									this.objGt.checkAIRepeatMoves(fromPosition,toPosition);
								}
							}
						}
					}
				}
			}
			break;
		}
		//tiger movement
		case 4:
		{
			// Tiger turn. Online, only the device whose side is tiger, or a fake tiger opponent,
			// acts here, after its counter runs out; the other device gets the tiger move through
			// receiveTheData.
			if(MODECONSTANTS.isTwoPlayerGame)
			{
				if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER)
				{
					if(counter > 0)
					{
						counter --;
					}
					if(counter == 0)
					{
						playTheTiger();
					}
				}
				else if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.TIGER && counter > 0)
				{
					counter --;
					if(counter == 0)
					{
						playTheTiger();
					}
				}
			}
			else if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER || MODECONSTANTS.isOfflineTwoplayergame)
			{
				// Local tiger player or single-device two-player: playTheTiger reads taps on every
				// call with no delay.
				playTheTiger();
			}
			else if(counter > 0)
			{
				//my team is goat i.e. tigers are played by AI
				counter --;
				// Tigers are the computer's: playTheTiger runs once, when counter reaches zero.
				if(counter == 0)
				{
					playTheTiger();
				}
			}
			this.objGt.blinkTheTurnText();
			break;
		}
		}

		// Any tap on the board background, a spot or a piece closes an open chat panel.
		if(UICamera.selectedObject != null)
		{
			if(UICamera.selectedObject.name.Equals("UI Root") || UICamera.selectedObject.name.Contains("SpotObject") || UICamera.selectedObject.name.Contains("Tiger") || UICamera.selectedObject.name.Contains("Goat"))
			{
				if(this.objGt.objChatPanel.activeSelf)
				{
					this.objGt.hideTheChatPanel();
				}
			}
		}
	}

	/// <summary>
	/// The sides and the online flag are saved before the reset and written back after it, so the
	/// restarted game keeps the same roles and mode.
	/// </summary>
	public new void restartTheGame()
	{
		int oldMyTeam = MODECONSTANTS.MY_TEAM;
		int oldYourTeam = MODECONSTANTS.YOUR_TEAM;
		bool oldIsTwoPlayerGame = MODECONSTANTS.isTwoPlayerGame;

		this.resetToInitialPosition();

		MODECONSTANTS.MY_TEAM = oldMyTeam;
		MODECONSTANTS.YOUR_TEAM = oldYourTeam;
		MODECONSTANTS.isTwoPlayerGame = oldIsTwoPlayerGame;
	}

	/// <summary>
	/// Puts a goat on an empty spot and hands the turn to the tigers (PLAY_MODE 4). With the
	/// buy-back power-up it reuses the first hidden goat among the first noofgoats and leaves
	/// goatPlacingIndex alone; otherwise it takes goat number goatPlacingIndex and advances the
	/// index.
	/// </summary>
	private void placeTheAllGoat(int spotPosIndex)
	{
		if(spot[spotPosIndex] == MODECONSTANTS.EMPTY)
		{
			if(this.objGt.powerupsIndex == MODECONSTANTS.POWERUP_BUY_GOATS)
			{
				int tempGoatIndex = -1;
				// The first inactive goat is the one reused, which is a goat that was hunted or
				// not yet placed.
				for(int i=0;i<BoardProperties.noofgoats;i++)
				{
					if(BoardProperties.goats[i].activeSelf == false)
					{
						tempGoatIndex = i;
						break;
					}
				}
				// -1 stops the turn timer until checkTheGameover resets it for the next turn.
				this.objGt.counterToTurnTimer = -1;
				
				BoardProperties.goats[tempGoatIndex].transform.localPosition = this.spotXYZ[spotPosIndex];
				BoardProperties.goats[tempGoatIndex].transform.localScale = new Vector3(1,1,1);
				BoardProperties.goats[tempGoatIndex].GetComponent<UISprite>().alpha = 1;
				BoardProperties.goats[tempGoatIndex].SetActive(true);
				BoardProperties.goats[tempGoatIndex].GetComponent<GoatProperties>().positionInBoard = spotPosIndex;
				spot[spotPosIndex] = MODECONSTANTS.GOAT;
				BoardProperties.onboardGoats ++;
				// Buy-back leaves goatPlacingIndex unchanged, so this shows the same count as
				// before the buy-back.
				this.objGt.goatsLeftLabel.text = "" + (BoardProperties.noofgoats - BoardProperties.goatPlacingIndex);
				//alloting the counter and play mode for the next turn

				if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.TIGER)
				{
					// Delay before the next side may act: 50 to 299 calls against a fake tiger
					// opponent (Random.Range with ints excludes the upper bound), 30 online, 50 to
					// 199 against the computer tiger.
					counter = UnityEngine.Random.Range(50,300);
				}
				else if(MODECONSTANTS.isTwoPlayerGame)
				{
					counter = 30;
				}
				else if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
				{
					counter = UnityEngine.Random.Range(50,200);
				}

				this.objGt.enableThePowerUpButtons();

				// Both placement branches end here; OnTigerTweenFinished later decides between
				// more placing (2) and moving (3).
				MODECONSTANTS.PLAY_MODE = 4;	// after placing the current goat will be waiting for tigers way movement

				// Power-up buttons are enabled and then disabled again for the goat player, so
				// only the tiger side may use them during the tigers' turn.
				if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)	// if the current time byer(goat) then disable the  powerups
				{
					this.objGt.disableThePowerUpButtons(-1);
				}
				else	// enable the powerups
				{
					this.objGt.enableThePowerUpButtons();
				}


				// When the buy-back prompt is showing, the prompt is cleared and the new goat is
				// tinted red and scaled in from a larger size to mark it.
				if(this.objGt.powerUpmsg.spriteName.Equals("moreMeatText") || this.objGt.powerUpmsg.spriteName.Equals("selectaSpotToPlaceGoatText"))
				{
					this.objGt.powerUpmsg.spriteName = "empty";
					BoardProperties.goats [tempGoatIndex].GetComponent<UISprite> ().color = BoardProperties.colorRed;

					iTween.ScaleFrom(BoardProperties.goats[tempGoatIndex],iTween.Hash("scale",MainMenu.instance.animScript.fromScale1p3,"islocal",true,"x",0f,"y",0f,"z",0f,"time",.2f));
				}
				else
				{
					iTween.ScaleFrom(BoardProperties.goats[tempGoatIndex],iTween.Hash("islocal",true,"x",0f,"y",0f,"z",0f,"time",.2f));
				}

				//playing the place goat sound
				if(SoundController.instance != null)
				{
					SoundController.instance.playButtonSnd();
				}

				// Only the local goat player's moves are counted toward nooftakenmoves.
				if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
				{
					MODECONSTANTS.nooftakenmoves ++;
				}

				// The placement can end the game, for example when it leaves every tiger blocked.
				checkTheGameover();
				// Resetting powerupsIndex ends the buy-back after one goat.
				this.objGt.powerupsIndex = 0;
			}
			else
			{
				// Normal placement: goat number goatPlacingIndex is used, so goats appear in index
				// order 0, 1, 2, and so on.
				this.objGt.counterToTurnTimer = -1;
				
				
				BoardProperties.goats[BoardProperties.goatPlacingIndex].transform.localPosition = this.spotXYZ[spotPosIndex];
				BoardProperties.goats[BoardProperties.goatPlacingIndex].SetActive(true);
				BoardProperties.goats[BoardProperties.goatPlacingIndex].GetComponent<GoatProperties>().positionInBoard = spotPosIndex;
				spot[spotPosIndex] = MODECONSTANTS.GOAT;
				BoardProperties.onboardGoats ++;
				// After the 20th placement the index equals noofgoats, which switches later goat
				// turns to moving.
				BoardProperties.goatPlacingIndex ++;
				// Example: after the third placement the index is 3 and the label reads 17.
				this.objGt.goatsLeftLabel.text = "" + (BoardProperties.noofgoats - BoardProperties.goatPlacingIndex);
				//alloting the counter and play mode for the next turn
				if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.TIGER)
				{
					counter = UnityEngine.Random.Range(50,300);
				}
				else if(MODECONSTANTS.isTwoPlayerGame)
				{
					counter = 30;
				}
				else if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
				{
					counter = UnityEngine.Random.Range(50,200);
				}

				this.objGt.enableThePowerUpButtons();

				MODECONSTANTS.PLAY_MODE = 4;	// after placing the current goat will be waiting for tigers way movement

				if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)	// if the current time byer(goat) then disable the  powerups
				{
					this.objGt.disableThePowerUpButtons(-1);
				}
				else	// enable the powerups
				{
					this.objGt.enableThePowerUpButtons();
				}


				if(this.objGt.powerUpmsg.spriteName.Equals("moreMeatText") || this.objGt.powerUpmsg.spriteName.Equals("selectaSpotToPlaceGoatText"))
				{
					this.objGt.powerUpmsg.spriteName = "empty";
					// The goat just placed is at goatPlacingIndex-1 because the index was advanced
					// above.
					BoardProperties.goats [BoardProperties.goatPlacingIndex-1].GetComponent<UISprite> ().color = BoardProperties.colorRed;

					iTween.ScaleFrom(BoardProperties.goats[BoardProperties.goatPlacingIndex-1],iTween.Hash("scale",MainMenu.instance.animScript.fromScale1p3,"islocal",true,"x",0f,"y",0f,"z",0f,"time",.2f));
				}
				else
				{
					iTween.ScaleFrom(BoardProperties.goats[BoardProperties.goatPlacingIndex-1],iTween.Hash("islocal",true,"x",0f,"y",0f,"z",0f,"time",.2f));
				}

				//playing the place goat sound
				if(SoundController.instance != null)
				{
					SoundController.instance.playButtonSnd();
				}

				if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
				{
					MODECONSTANTS.nooftakenmoves ++;
				}

				checkTheGameover();
			}
		}
	}


	/// <summary>
	/// Moves the selected goat from fromPosition (set by selectTheGoat) to an adjacent spot and
	/// returns true on success. The target must be one of the eight neighbours of fromPosition, and
	/// the owner's repetition check is run with a limit of 2.
	/// </summary>
	private bool placeTheGoat(int tempToPosition)
	{
		bool isMoved = false;
		//check weather the goat can move to the desicion spot and also the decision spot should be empty and not in the previous position
		toPosition = tempToPosition;
		for(byte i=0; i< 8; i++)
		{
			// Adjacency is checked in all eight directions; the first match ends the loop whether
			// or not the move is then allowed.
			if(goatSpotLinks[fromPosition,i] == toPosition)
			{
				//Also need to check the goat movement is repeated or not
				if(!this.objGt.isRepeatedMovesExceeded(fromPosition,toPosition,2))
				{
					// fromPosition is read again from the goat itself so the board update uses the
					// goat's real spot.
					fromPosition = BoardProperties.goats[BoardProperties.selectedGoatIndex].GetComponent<GoatProperties>().positionInBoard;
					BoardProperties.goats[BoardProperties.selectedGoatIndex].SetActive(true);
					BoardProperties.goats [BoardProperties.selectedGoatIndex].GetComponent<GoatProperties> ().positionInBoard = toPosition;
					spot [fromPosition] = MODECONSTANTS.EMPTY;
					spot [toPosition] = MODECONSTANTS.GOAT;
					// Delays the opponent's response by 50 calls; OnGoatTweenFinished later sets
					// its own value.
					counter = 50;

					// moveTheGoat clears spot at the goat's recorded position, which was already
					// set to toPosition above, so the two writes after it restore the board.
					moveTheGoat(BoardProperties.selectedGoatIndex,toPosition);

					spot [fromPosition] = MODECONSTANTS.EMPTY;
					spot [toPosition] = MODECONSTANTS.GOAT;
					isMoved = true;
				}

				// Only the first direction that matches is checked.
				break;
			}
		}
		return isMoved;
	}

	/// <summary>
	/// Marks a tiger as selected: the previously selected tiger, if different, is reactivated and
	/// given the marker's rotation, then fromPosition is read from the new tiger and the selection
	/// marker is moved onto its spot with its rotation.
	/// </summary>
	private void selectTheTiger(int tempTigerIndex)
	{
		if (BoardProperties.selectedTigerIndex > -1) {
			if (tempTigerIndex != BoardProperties.selectedTigerIndex) {
				BoardProperties.tigers [BoardProperties.selectedTigerIndex].SetActive (true);
				BoardProperties.tigers[BoardProperties.selectedTigerIndex].transform.rotation = BoardProperties.tigerSelection.transform.rotation; 
			}
		}

		BoardProperties.selectedTigerIndex = tempTigerIndex;
				
		fromPosition = BoardProperties.tigers [BoardProperties.selectedTigerIndex].GetComponent<TigerProperties> ().positionInBoard;
		BoardProperties.tigerSelection.SetActive (true);
		BoardProperties.tigerSelection.transform.localPosition = this.spotXYZ [fromPosition];
		BoardProperties.tigerSelection.transform.rotation = BoardProperties.tigers [BoardProperties.selectedTigerIndex].transform.rotation; 
				
	}

	/// <summary>
	/// Marks a goat as selected: the previous goat is reactivated, fromPosition becomes the new
	/// goat's spot and the selection marker is shown there.
	/// </summary>
	private void selectTheGoat(int tempGoatIndex)
	{
		if(BoardProperties.selectedGoatIndex > -1)
		{
			BoardProperties.goats[BoardProperties.selectedGoatIndex].SetActive(true);
		}
		BoardProperties.selectedGoatIndex = tempGoatIndex;

		fromPosition = BoardProperties.goats [BoardProperties.selectedGoatIndex].GetComponent<GoatProperties> ().positionInBoard;
		BoardProperties.goatSelection.SetActive (true);
		BoardProperties.goatSelection.transform.localPosition = this.spotXYZ [fromPosition];

	}




	/// <summary>
	/// Moves the selected tiger from fromPosition to toPosition and returns true if the move is
	/// made. Tries a power-up leap first, then a step to an empty neighbour, then a jump over a
	/// goat onto the empty landing spot, capturing that goat. Step and jump moves pass the owner's
	/// repetition check, whose limit is the tigers' current number of possible moves.
	/// </summary>
	private bool placeTheTiger(int tempToPosition)
	{
		toPosition = tempToPosition;
		int tempGoatIndex = -1;
		bool returnValue = false;

		// An occupied target rejects every kind of move.
		if(spot[toPosition] != MODECONSTANTS.EMPTY)
		{
			return returnValue;
		}

		// Leap power-up: the target must be listed in tigerLeapLinks for fromPosition; a
		// successful leap ends the power-up and skips the normal checks.
		if(this.objGt.powerupsIndex == MODECONSTANTS.POWERUP_TIGER_LEAP)
		{
			for(int j=0;j<4;j++)
			{
				// Rows for spots with diagonals are all -1, so the leap only works from spots
				// without diagonal lines.
				if(tigerLeapLinks[fromPosition,j] == toPosition)
				{
					if(spot[toPosition] == MODECONSTANTS.EMPTY)
					{
						BoardProperties.tigers[BoardProperties.selectedTigerIndex].SetActive(true);
						BoardProperties.tigers [BoardProperties.selectedTigerIndex].GetComponent<TigerProperties> ().positionInBoard = toPosition;
						spot [fromPosition] = MODECONSTANTS.EMPTY;
						spot [toPosition] = MODECONSTANTS.TIGER;
						counter = 50;

						moveTheTiger(BoardProperties.selectedTigerIndex,toPosition);

						spot [fromPosition] = MODECONSTANTS.EMPTY;
						spot [toPosition] = MODECONSTANTS.TIGER;
						// The power-up is used up only by a leap that was actually made.
						this.objGt.powerupsIndex = 0;
						returnValue = true;
					}
				// The loop ends at the first matching target, whether or not the leap was made.
				break;
				}
			}
		}

		// Normal step or jump, also reached when a leap was tried but did not match.
		if(returnValue == false)
		{
		

			// is it valid move i.e. is it next to the tiger
			for(byte i=0;i<8;i++)
			{
				// Step: toPosition must be a neighbour of fromPosition and empty.
				if(goatSpotLinks[fromPosition,i] == toPosition)
				{
					//is it empty spot or place having goat
					if(goatSpotLinks[fromPosition,i]>-1 && spot[goatSpotLinks[fromPosition,i]] == MODECONSTANTS.EMPTY)
					{
						//valid move
						returnValue = true;
					}
					break;
				}
			}

			// whether it is valid hunting
			if(!returnValue)
			{
				for(byte i=0;i<8;i++)
				{
					// Jump: toPosition must be the two-step landing in some direction and the spot
					// between must hold a goat; that goat's index is found by its positionInBoard.
					if(tigerSpotLinks[fromPosition,i] == toPosition)
					{
						//is it empty spot or place having goat
						int middleIndex = goatSpotLinks[fromPosition,i];
						// Example: from 0 to 10 in direction 4 checks that spot 5 holds a goat.
						if(middleIndex != -1 && spot[middleIndex] == MODECONSTANTS.GOAT)
						{
							// The first goat whose positionInBoard matches the middle spot is
							// taken as the captured goat.
							for(byte j=0; j < BoardProperties.goats.Length;j++)
							{
								if(BoardProperties.goats[j].GetComponent<GoatProperties>().positionInBoard == middleIndex)
								{
									tempGoatIndex = j;
									break;
								}
							}
							returnValue = true;

						}
						break;
					}
				}
			}

			if(returnValue)
			{
				//need to check whether the tiger is repeated the same positions
				int noofpossibletigermoves = findNumberOfPossibleMoves(MODECONSTANTS.TIGER);
				// Both steps and jumps are limited by the repetition check; the capture below only
				// happens once the move is allowed.
				if(!this.objGt.isRepeatedMovesExceeded(fromPosition,toPosition,noofpossibletigermoves))
				{
					//tiger hunting
					if(tempGoatIndex != -1)
					{
						// The captured goat goes only once the move is allowed.
						spot [BoardProperties.goats [tempGoatIndex].GetComponent<GoatProperties> ().positionInBoard] = MODECONSTANTS.EMPTY;
						// The captured goat gets position -1 and is hidden; onboardGoats drops and
						// the hunted label becomes hunted/HUN_TO_WIN.
						BoardProperties.goats [tempGoatIndex].GetComponent<GoatProperties> ().positionInBoard = -1;
						BoardProperties.goats [tempGoatIndex].SetActive (false);
						MODECONSTANTS.huntedgoats ++;
						MainMenu.instance.animScript.showTheAnimofGoatCaptured ((byte)tempGoatIndex);
						this.objGt.uiLabelGoatsKilled.text = "" + MODECONSTANTS.huntedgoats+"/"+MODECONSTANTS.HUN_TO_WIN;
						BoardProperties.onboardGoats--;
					}
						// The tiger's recorded position is set before moveTheTiger, which clears
						// spot at that recorded position, so spot is written again afterwards.
						BoardProperties.tigers[BoardProperties.selectedTigerIndex].SetActive(true);
						BoardProperties.tigers[BoardProperties.selectedTigerIndex].GetComponent<TigerProperties>().positionInBoard = toPosition;
						spot[fromPosition] = MODECONSTANTS.EMPTY;
						spot[toPosition] = MODECONSTANTS.TIGER;
						counter = 50;
						moveTheTiger(BoardProperties.selectedTigerIndex,toPosition);
						
						spot[fromPosition] = MODECONSTANTS.EMPTY;
						spot[toPosition] = MODECONSTANTS.TIGER;
					
				}
				else
				{
					returnValue = false;
					// A refused repeat when the tigers have only this one move left ends the game
					// with reason 1.
					if(noofpossibletigermoves == 1)
					{
						this.objGt.gotoGameOverBy(1);
					}
				}

			}
		}
		return returnValue;
	}

	/// <summary>
	/// Counts the moves available to all tigers: for each tiger and direction, one if the neighbour
	/// is empty, or one if it holds a goat with an empty landing behind it. With four tigers on
	/// empty corners the result is 12. Any type other than TIGER returns 0.
	/// </summary>
	public int findNumberOfPossibleMoves(int type)
	{
		int tempPositionCount = 0;
		int tigerPositonInBoard;
		if(type == MODECONSTANTS.TIGER)
		{
			for(byte i=0; i<nooftigers;i++)
			{
				tigerPositonInBoard = BoardProperties.tigers[i].GetComponent<TigerProperties>().positionInBoard;
				for(byte j=0;j<8;j++)
				{
					// A neighbour holding another tiger adds nothing.
					int state = goatSpotLinks[tigerPositonInBoard,j];
					if(state>-1 && spot[state] == MODECONSTANTS.EMPTY)
					{
						tempPositionCount ++;
						continue;
					}
					if(state>-1 && spot[state] == MODECONSTANTS.GOAT)
					{
						// Landing spot of the jump, read two steps along direction j from the
						// goat's spot.
						int state2 = goatSpotLinks[state,j];
						if(state2>-1 && spot[state2] == MODECONSTANTS.EMPTY)
						{
							tempPositionCount ++;
						}
						continue;
					}
				}
			}
			return tempPositionCount;
		}

		return 0;
	}









	/// <summary>
	/// Tiger turn for either a person or the computer. The person branch reads taps: a tiger tap
	/// selects, a spot tap tries placeTheTiger, anything else clears the selection. The computer
	/// branch shuffles the four tigers, captures if any tiger can, otherwise tries three move
	/// searches in order of preference and avoids moves the owner flags as repeated.
	/// </summary>
	private void playTheTiger()
	{
		// Taps decide the move for single-device two-player, or when this device plays tigers or
		// is online, unless a fake opponent is playing the tigers; && binds before ||, so the
		// offline flag alone is enough.
		if(MODECONSTANTS.isOfflineTwoplayergame || (MODECONSTANTS.isTwoPlayerGame  || MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER) && (!GooglePlayRTMScript.isPlayWithFakePlayer || MODECONSTANTS.YOUR_TEAM != MODECONSTANTS.TIGER))
		{
			// Taps are ignored while a tiger tween is still running.
			if(Input.GetMouseButtonUp(0) && !this.objGt.isTigerAnim)
			{
				// The tiger's tag is its index in BoardProperties.tigers; online, the selection is
				// sent with tTP:-1 so the receiver only selects.
				if(UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[4]))
				{
					//select the tiger
					if(MODECONSTANTS.isTwoPlayerGame)
					{
						string tempString = "PM:" +MODECONSTANTS.PLAY_MODE + ",";
						this.objGt.tigerFromPosition = int.Parse(UICamera.selectedObject.tag);
						tempString = tempString + "tTI:"+ this.objGt.tigerFromPosition  + ",";
						tempString = tempString + "tTP:" + (-1);
						GooglePlayRTMScript.sendTheData(tempString);
					}
					// Selecting sets fromPosition, which the spot tap below requires.
					int tempTigerIndex = int.Parse(UICamera.selectedObject.tag);
					selectTheTiger(tempTigerIndex);
				}
				else if(BoardProperties.selectedTigerIndex > -1)
				{
					// Spot taps need a selected tiger with a known fromPosition; online, the move
					// is sent only when placeTheTiger accepted it.
					if(UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[2]))
					{
						//place the tiger
						int tempToPosition = int.Parse(UICamera.selectedObject.tag);
						
						if(MODECONSTANTS.isTwoPlayerGame)
						{
							if(fromPosition != -1)
							{
								if(placeTheTiger(tempToPosition))
								{
									string tempString = "PM:" +MODECONSTANTS.PLAY_MODE + ",";
									tempString = tempString + "tTI:"+ this.objGt.tigerFromPosition  + ",";
									tempString = tempString + "tTP:" + tempToPosition;
									GooglePlayRTMScript.sendTheData(tempString);

									this.objGt.sentData = tempString;
									this.objGt.isWantAcknowledge = true;
									this.objGt.acknowledgeCounter = CONTROLLER.ackDelay;	
								}
							}
						}
						else
						{
							if(fromPosition != -1)
							{
								placeTheTiger(tempToPosition);
							}
						}
					}
				}
				else
				{
					// Tapping anywhere else clears the tiger selection and the cached positions.
					if(BoardProperties.selectedTigerIndex > -1)
					{
						BoardProperties.tigers[BoardProperties.selectedTigerIndex].SetActive(true);
					}
					BoardProperties.tigerSelection.SetActive(false);
					BoardProperties.selectedTigerIndex = -1;
					fromPosition = -1;
					toPosition = -1;
				}
			}
		}
		else
		{
			// Computer tiger. The hunting flag ends true only if the capture loop breaks on a
			// tiger that can capture.
			bool isTigerHuntingAvailable = false;

			int [] arrayOfTigerIndex = new int[] {0,1,2,3};

			//here I am shuffling the tiger index
			for (int i=0; i<(arrayOfTigerIndex.Length-1);i++)
			{
				// Fisher–Yates shuffle of the tiger order, so ties between tigers are broken at
				// random each turn.
				int targetIndex = i + UnityEngine.Random.Range(0,arrayOfTigerIndex.Length-i);

				int temp = arrayOfTigerIndex[i];
				arrayOfTigerIndex[i] = arrayOfTigerIndex[targetIndex];
				arrayOfTigerIndex[targetIndex] = temp;
			}
			//if there is any goat on the board then dont move tiger instead shoot the goat
			
			if(BoardProperties.onboardGoats>0)
			{
				// Capturing takes priority: the first tiger in shuffled order with a jump
				// available makes it, without the repetition check.
				for(byte i=0;i<nooftigers;i++)
				{
					int temp = arrayOfTigerIndex[i];
					tigerPositonInBoard = BoardProperties.tigers[temp].GetComponent<TigerProperties>().positionInBoard;
					
					// findHitPlace returns {landing spot, goat spot}, both -1 when this tiger
					// cannot jump.
					int [] hitPlace =findHitPlace(tigerPositonInBoard);
					isTigerHuntingAvailable = (hitPlace[0] != -1 )? true:false;
					spotIndex = hitPlace[0];
					if(hitPlace[1] != -1)
					{
						// The captured goat's spot is cleared first; the goat is looked up among
						// active goats by position and hidden.
						spot[hitPlace[1]] = MODECONSTANTS.EMPTY;
						
						for(byte j=0; j < BoardProperties.goats.Length;j++)
						{
							if(BoardProperties.goats[j].activeSelf)
							{
								if(BoardProperties.goats[j].GetComponent<GoatProperties>().positionInBoard == hitPlace[1])
								{
									BoardProperties.goats [j].GetComponent<GoatProperties> ().positionInBoard = -1;
									BoardProperties.goats [j].SetActive (false);
									MainMenu.instance.animScript.showTheAnimofGoatCaptured ((byte)j);

									break;
								}
							}
						}
						
						MODECONSTANTS.huntedgoats ++;
						this.objGt.uiLabelGoatsKilled.text = "" + MODECONSTANTS.huntedgoats+"/"+MODECONSTANTS.HUN_TO_WIN;
						BoardProperties.onboardGoats--;
						// Selecting sets fromPosition to the tiger's old spot before its position
						// is updated and it is moved.
						selectTheTiger(temp);
						BoardProperties.tigers[temp].GetComponent<TigerProperties>().positionInBoard = spotIndex;
						moveTheTiger(temp,spotIndex);
						// Written after moveTheTiger because that call clears spot at the
						// already-updated position.
						spot[spotIndex] = MODECONSTANTS.TIGER; 
						
						break;
					}
				}
			}

			// Last candidate refused as a repeat, kept so it can still be played if nothing else
			// is allowed.
			int repeatedmoveIndexTiger = -1;
			int repeatedmoveFrom  = -1;
			int repeatedmoveTo = -1;

			bool isrepeatedmove = false;
			//if not hunting then move the tiger
			if(!isTigerHuntingAvailable)
			{
				// First choice: a step next to a goat that can be jumped on the following turn
				// (findMove2).
				for(int i=0; i<nooftigers;i++)
				{
					int temp = arrayOfTigerIndex[i];
					tigerPositonInBoard = BoardProperties.tigers[temp].GetComponent<TigerProperties>().positionInBoard;
				
					// spotIndex keeps the last search result, so -1 after the loop means no tiger
					// had such a move.
					spotIndex = findMove2(tigerPositonInBoard);
					if(spotIndex != -1)
					{
						// A flagged move is remembered but not played; the loop goes on to the
						// next tiger.
						if(this.objGt.isAIRepeatedMovesExceeded(tigerPositonInBoard,spotIndex))
						{
							repeatedmoveIndexTiger = temp;
							repeatedmoveFrom = tigerPositonInBoard;
							repeatedmoveTo = spotIndex;
							isrepeatedmove = true;
						}
						else
						{
							selectTheTiger(temp);
							BoardProperties.tigers[temp].GetComponent<TigerProperties>().positionInBoard = spotIndex;
							moveTheTiger(temp,spotIndex);
							spot[spotIndex] = MODECONSTANTS.TIGER; 
							this.objGt.checkAIRepeatMoves(tigerPositonInBoard,spotIndex);
							repeatedmoveTo = spotIndex;
							isrepeatedmove = false;
							break;
						}
					}
				}

				// Second choice, tried only when the first found nothing or only repeats: a step
				// next to any goat (findMove).
				if(spotIndex == -1 || isrepeatedmove)
				{
					for(int i=0; i<nooftigers;i++)
					{
						int temp = arrayOfTigerIndex[i];
						tigerPositonInBoard = BoardProperties.tigers[temp].GetComponent<TigerProperties>().positionInBoard;
					
						// Same pattern as above: play the first move not flagged as repeated,
						// otherwise remember it.
						spotIndex = findMove(tigerPositonInBoard);
						if(spotIndex != -1)
						{
							if(this.objGt.isAIRepeatedMovesExceeded(tigerPositonInBoard,spotIndex))
							{
							
								repeatedmoveIndexTiger = temp;
								repeatedmoveFrom = tigerPositonInBoard;
								repeatedmoveTo = spotIndex;
								isrepeatedmove = true;
							}
							else
							{
							
								selectTheTiger(temp);
								BoardProperties.tigers[temp].GetComponent<TigerProperties>().positionInBoard = spotIndex;
								moveTheTiger(temp,spotIndex);
								spot[spotIndex] = MODECONSTANTS.TIGER; 
								this.objGt.checkAIRepeatMoves(tigerPositonInBoard,spotIndex);
								repeatedmoveTo = spotIndex;
								isrepeatedmove = false;
								break;
							}
						}
					}
				}

				// Last choice: any free neighbour, searched in a random direction order
				// (findTigerMove).
				if(spotIndex == -1 || isrepeatedmove)
				{
					for(int i=0; i<nooftigers;i++)
					{
						int temp = arrayOfTigerIndex[i];
						tigerPositonInBoard = BoardProperties.tigers[temp].GetComponent<TigerProperties>().positionInBoard;
					
						spotIndex = this.findTigerMove(tigerPositonInBoard);
						if(spotIndex != -1)
						{
							if(this.objGt.isAIRepeatedMovesExceeded(tigerPositonInBoard,spotIndex))
							{
							
								repeatedmoveIndexTiger = temp;
								repeatedmoveFrom = tigerPositonInBoard;
								repeatedmoveTo = spotIndex;
								isrepeatedmove = true;
							}
							else
							{
							
								selectTheTiger(temp);
								BoardProperties.tigers[temp].GetComponent<TigerProperties>().positionInBoard = spotIndex;
								spot[spotIndex] = MODECONSTANTS.TIGER; 
								moveTheTiger(temp,spotIndex);
								spot[spotIndex] = MODECONSTANTS.TIGER; 
								this.objGt.checkAIRepeatMoves(tigerPositonInBoard,spotIndex);
								repeatedmoveTo = spotIndex;
								isrepeatedmove = false;
								break;
							}
						}
					}
				}
				//in case of a repeated move the game is over when only one move is possible
				if(isrepeatedmove)
				{
					// If every move found was a repeat, the game ends with reason 4 when only one
					// tiger move exists; otherwise the last remembered repeat is played.
					if(findNumberOfPossibleMoves(MODECONSTANTS.TIGER) == 1)
					{
						this.objGt.gotoGameOverBy(4);
					}
					else
					{
						// tigerPositonInBoard is set to the repeat's origin so the cleanup below
						// clears the right spot.
						selectTheTiger(repeatedmoveIndexTiger);
						BoardProperties.tigers[repeatedmoveIndexTiger].GetComponent<TigerProperties>().positionInBoard = repeatedmoveTo;
						moveTheTiger(repeatedmoveIndexTiger,repeatedmoveTo);
						spot[repeatedmoveTo] = MODECONSTANTS.TIGER; 
						this.objGt.checkAIRepeatMoves(repeatedmoveFrom,repeatedmoveTo);
						tigerPositonInBoard = repeatedmoveFrom;
					}
				}
			}

			//we need to find whether after movement the tiger is possible valid move?

			if(isrepeatedmove && repeatedmoveTo==-1 && BoardProperties.goatPlacingIndex == BoardProperties.noofgoats || MODECONSTANTS.huntedgoats == MODECONSTANTS.HUN_TO_WIN) {

				// When the hunted count reached HUN_TO_WIN, GAME_MODE 8 stops further turns and
				// counter gives 15 calls before the next step.
				MODECONSTANTS.GAME_MODE = 8;
				counter = 15;

			}else{

				// The moved tiger's old spot is cleared, then every tiger's current spot is marked
				// again, which restores a spot cleared by mistake when no tiger moved and
				// tigerPositonInBoard pointed at a standing tiger.
				spot[tigerPositonInBoard]  = MODECONSTANTS.EMPTY;
				for(int i=0; i<nooftigers;i++)
				{
					int temp = arrayOfTigerIndex[i];
					int temp2 = BoardProperties.tigers[temp].GetComponent<TigerProperties>().positionInBoard;
					spot[temp2]  = MODECONSTANTS.TIGER;
				}
			}
		}
	}

	/// <summary>
	/// Buy-back power-up, allowed only during goat placing or moving and only after at least one
	/// capture: it takes one goat off the hunted count and reopens placement, and placeTheAllGoat
	/// then puts a hidden goat back.
	/// </summary>
	public void powerUpToBuyBackGoats()
	{
		// Outside goat turns the button does nothing.
		if(MODECONSTANTS.PLAY_MODE == 2 || MODECONSTANTS.PLAY_MODE == 3)
		{
			if(MODECONSTANTS.huntedgoats > 0)
			{
				this.objGt.powerupsIndex = MODECONSTANTS.POWERUP_BUY_GOATS;
				MODECONSTANTS.huntedgoats--;
				this.objGt.uiLabelGoatsKilled.text = "" + MODECONSTANTS.huntedgoats+"/"+MODECONSTANTS.HUN_TO_WIN;
				
				this.objGt.goatsLeftWidget.gameObject.SetActive(true);
				// Example: 20 goats, hunted 2 then 1 after the decrement, 15 on board: the label
				// shows 4.
				this.objGt.goatsLeftLabel.text = "" + (BoardProperties.noofgoats - MODECONSTANTS.huntedgoats - BoardProperties.onboardGoats);
				
				BoardProperties.goatSelection.SetActive(false);
				BoardProperties.tigerSelection.SetActive(false);
				BoardProperties.selectedGoatIndex = -1;
				BoardProperties.selectedTigerIndex = -1;
				toPosition = -1;
				// Selections are cleared and PLAY_MODE 2 is set, so the next spot tap goes to
				// placeTheAllGoat's buy-back branch.
				MODECONSTANTS.PLAY_MODE = 2;
			}
		}
	}

	/// <summary>
	/// Shows, without playing it, the move the computer would make for the local side: for goats
	/// findMoveforGoat's move, for tigers the same capture-then-three-searches order as the
	/// computer tiger, but in fixed tiger order instead of a shuffle.
	/// </summary>
	public void powerUpToHint()
	{
		if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)		// In case of myteam is goat then move goats
		{
			// findMoveforGoat also shifts lastMoves and sets aiSelectedGoatIndex, which the goat
			// hint callback relies on.
			int repeatedmoveTo = findMoveforGoat();
			if(repeatedmoveTo != -1)
			{
				animateGoatHint(aiSelectedGoatIndex,repeatedmoveTo);
			}
		}
		else							// else move tigers
		{
			// Tiger hint: only the chosen tiger is animated; the board is not changed.
			bool isTigerHuntingAvailable = false;
			
			//if there is any goat on the board then dont move tiger instead shoot the goat
			
			if(BoardProperties.onboardGoats>0)
			{
				for(byte i=0;i<nooftigers;i++)
				{
					tigerPositonInBoard = BoardProperties.tigers[i].GetComponent<TigerProperties>().positionInBoard;
					
					int [] hitPlace =findHitPlace(tigerPositonInBoard);
					isTigerHuntingAvailable = (hitPlace[0] != -1 )? true:false;
					spotIndex = hitPlace[0];
					if(hitPlace[1] != -1)
					{
						// The first tiger in index order with a capture is hinted, tweening to the
						// landing spot.
						BoardProperties.selectedTigerIndex = i;
						animateTigerHint(i,hitPlace[0], hitPlace[1]);
						break;
					}
				}
			}
			//if not hunting then move the tiger
			if(!isTigerHuntingAvailable)
			{
				// No capture: hint the first tiger, in index order, with a findMove2 move, then
				// findMove, then any free neighbour.
				for(int i=0; i<nooftigers;i++)
				{
					tigerPositonInBoard = BoardProperties.tigers[i].GetComponent<TigerProperties>().positionInBoard;
					
					spotIndex = findMove2(tigerPositonInBoard);
					if(spotIndex != -1)
					{
						BoardProperties.selectedTigerIndex = i;
						animateTigerHint(i,spotIndex, -1);
						break;
					}
				}
				
				if(spotIndex == -1)
				{
					for(int i=0; i<nooftigers;i++)
					{
						tigerPositonInBoard = BoardProperties.tigers[i].GetComponent<TigerProperties>().positionInBoard;
						
						spotIndex = findMove(tigerPositonInBoard);
						if(spotIndex != -1)
						{
							BoardProperties.selectedTigerIndex = i;
							animateTigerHint(i,spotIndex, -1);
							break;
						}
					}
				}
				
				if(spotIndex == -1)
				{
					//Generate random number to toggle between increment and decrement of the index
					bool toggle = UnityEngine.Random.Range(0, 2)==0;

					for(int i=0; i<nooftigers;i++)
					{
						// For the last search the tiger order is run forward or backward at
						// random, so the hinted tiger varies between presses.
						tigerPositonInBoard = BoardProperties.tigers[toggle == true ? i : nooftigers-1-i].GetComponent<TigerProperties>().positionInBoard;

						spotIndex = this.findTigerMove(tigerPositonInBoard);
						if(spotIndex != -1)
						{
							var idx = toggle == true ? i : nooftigers-1-i;
							BoardProperties.selectedTigerIndex = idx;
							animateTigerHint(idx,spotIndex, -1);
							break;
						}
					}
				}
				
			}
		}
	}

	/// <summary>
	/// Starts the tiger hint: the tiger tweens to the destination in 0.7 s, and its starting
	/// position is passed to the callback, which iTween calls on the owner's GameObject. The goat
	/// argument is not read here.
	/// </summary>
	public void animateTigerHint(int source, int destination,int goat)
	{
		aiSelectedTigerIndex = source;


		this.objGt.animHintRepeatCount = 3;
		Vector3 currentPosition = BoardProperties.tigers[source].transform.localPosition;
		// Three rounds are queued; OnHintTigerTweenCompleted counts them down.
		iTween.MoveTo(BoardProperties.tigers[source],iTween.Hash("position",spotXYZ[destination],"islocal",true,"time",.7f,"oncomplete","OnHintTigerTweenCompleted","oncompletetarget",this.objGt.gameObject,"oncompleteparams",currentPosition));

	}
	/// <summary>
	/// Runs after each hint tween: snaps the tiger back to its start and, while rounds remain and
	/// it is still the tiger turn, tweens it to the hint spot again after 0.3 s. With 3 rounds the
	/// tiger moves three times and ends at its start.
	/// </summary>
	public void OnHintTigerTweenCompleted(System.Object vals)
	{
		// The tiger's current position is the hint spot, kept as the next tween's destination.
		Vector3 currentPosition = BoardProperties.tigers[aiSelectedTigerIndex].transform.localPosition;
		BoardProperties.tigers[aiSelectedTigerIndex].transform.localPosition = (Vector3)vals;
		this.objGt.animHintRepeatCount --;
		if(this.objGt.animHintRepeatCount > 0 && MODECONSTANTS.PLAY_MODE == 4)
		{
			// The same start position is passed on so every round snaps back to the same place.
			iTween.MoveTo(BoardProperties.tigers[aiSelectedTigerIndex],iTween.Hash("position",currentPosition,"islocal",true,"time",.7f,"delay",.3f,"oncomplete","OnHintTigerTweenCompleted","oncompletetarget",this.objGt.gameObject,"oncompleteparams",vals));
		}
		else
		{
			this.objGt.animHintRepeatCount = 0;
		}
	}

	/// <summary>
	/// Goat version of the hint tween, driven by aiSelectedGoatIndex in the callback; the source
	/// must be that index, as powerUpToHint passes it.
	/// </summary>
	public void animateGoatHint(int source, int destination)
	{
		this.objGt.animHintRepeatCount = 3;
		Vector3 currentPosition = BoardProperties.goats[source].transform.localPosition;
		iTween.MoveTo(BoardProperties.goats[source],iTween.Hash("position",spotXYZ[destination],"islocal",true,"time",.7f,"oncomplete","OnHintGoatTweenCompleted","oncompletetarget",this.objGt.gameObject,"oncompleteparams",currentPosition));
	}

	/// <summary>
	/// Runs after each goat hint tween: snaps back and repeats while rounds remain and PLAY_MODE is
	/// still 3.
	/// </summary>
	public void OnHintGoatTweenCompleted(System.Object vals)
	{
		Vector3 currentPosition = BoardProperties.goats[aiSelectedGoatIndex].transform.localPosition;
		BoardProperties.goats[aiSelectedGoatIndex].transform.localPosition = (Vector3)vals;
		this.objGt.animHintRepeatCount --;
		if(this.objGt.animHintRepeatCount > 0 && MODECONSTANTS.PLAY_MODE == 3)
		{
			iTween.MoveTo(BoardProperties.goats[aiSelectedGoatIndex],iTween.Hash("position",currentPosition,"islocal",true,"time",.7f,"delay",.3f,"oncomplete","OnHintGoatTweenCompleted","oncompletetarget",this.objGt.gameObject,"oncompleteparams",vals));
		}
		else
		{
			this.objGt.animHintRepeatCount = 0;
		}
	}

	/// <summary>
	/// Counts tigers that can neither step to an empty neighbour nor jump a goat, and updates the
	/// cornered label with a bounce only when the count changes.
	/// </summary>
	private void findTigerCornered()
	{
		// Starts at all tigers and subtracts one for each tiger that has at least one move.
		int corneredTigers = nooftigers;
		for(int i=0; i<nooftigers; i++)
		{
			tigerPositonInBoard = BoardProperties.tigers[i].GetComponent<TigerProperties>().positionInBoard;
			for(byte j=0; j<8; j++)
			{
				int nextSpot = goatSpotLinks[tigerPositonInBoard,j];
				if(nextSpot > -1)
				{
					int jumpSpot = goatSpotLinks[nextSpot,j];
					//this tiger can still walk or hunt
					if(spot[nextSpot] == MODECONSTANTS.EMPTY || (jumpSpot > -1 && spot[nextSpot] == MODECONSTANTS.GOAT && spot[jumpSpot] == MODECONSTANTS.EMPTY))
					{
						// One move is enough to count a tiger as free, so the direction loop
						// stops.
						corneredTigers --;
						break;
					}
				}
			}
		}

		// Only a change is shown, so the bounce does not replay on every turn.
		if(MODECONSTANTS.nooftigersCornered != corneredTigers)
		{
			MODECONSTANTS.nooftigersCornered = (byte)corneredTigers;
			objGt.tigersCorneredLabel.text = ""+MODECONSTANTS.nooftigersCornered+"/"+nooftigers;
			MainMenu.instance.animScript.playTheAnimationByScaleWithBounce(objGt.objTigersCornered, 0f);
		}
	}

	/// <summary>
	/// Decides whether the game ends after a move: all tigers blocked, the hunted count at
	/// HUN_TO_WIN, or, on a goat turn, no goat move; any of these sets GAME_MODE 8. Otherwise the
	/// turn timer is restarted at 61 seconds.
	/// </summary>
	private void checkTheGameover()
	{
		bool isTigersBlocked = true;
		for(int i=0; i<nooftigers; i++)
		{
			int tigerPosition = BoardProperties.tigers[i].GetComponent<TigerProperties>().positionInBoard;
			for(byte j=0; j<8; j++)
			{
				// A tiger with an empty neighbour is free, and setting i to nooftigers ends the
				// outer loop as well.
				if(goatSpotLinks[tigerPosition,j] > -1 && spot[goatSpotLinks[tigerPosition,j]] == MODECONSTANTS.EMPTY)
				{
					isTigersBlocked = false;
					i = nooftigers;
					break;
				}
				// Whenever a direction is not an empty step, the tiger's jumps are checked too;
				// any jump also makes the tigers free.
				int[] hitPlace = findHitPlace(tigerPosition);
				if(hitPlace[0] != -1)
				{
					isTigersBlocked = false;
					i = nooftigers;
					break;
				}
			}
		}

		// goatMove stays 0 outside goat-moving turns, so that case cannot end the game there.
		int goatMove = 0;
		if(MODECONSTANTS.PLAY_MODE == 3)
		{
			// findMoveforGoat also shifts lastMoves and sets aiSelectedGoatIndex as a side effect
			// of this check.
			goatMove = findMoveforGoat();
			if(goatMove == -1)
			{
				objGt.isGameOverByGoatBlocked = true;
			}
		}

		// Any one condition is enough to end the game.
		if(isTigersBlocked || MODECONSTANTS.huntedgoats == MODECONSTANTS.HUN_TO_WIN || goatMove == -1)
		{
			MODECONSTANTS.GAME_MODE = 8;
		}

		// The cornered label is updated whether or not the game ended.
		findTigerCornered();

		if(MODECONSTANTS.GAME_MODE != 8)
		{
			objGt.counterToTurnTimer = 0;
			// The timer label shown is the one for whichever player's orange marker is active.
			objGt.timeLeft = 61f;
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
	/// First jump available to a tiger on index, scanning directions 0 to 7: {landing spot, goat
	/// spot}, or {-1,-1}. Example: tiger on 0, goat on 5, spot 10 empty gives {10, 5}.
	/// </summary>
	private int[] findHitPlace(int index)
	{
		for(int i=0; i<8; i++)
		{
			// The goat must sit on the neighbouring spot and the spot beyond it in the same
			// direction must be empty.
			int goatPosition = goatSpotLinks[index,i];
			if(goatPosition != -1 && spot[goatPosition] == MODECONSTANTS.GOAT && goatPosition != 0)
			{
				int landingSpot = goatSpotLinks[goatPosition,i];
				if(landingSpot != -1 && spot[landingSpot] == MODECONSTANTS.EMPTY)
				{
					return new int[] {landingSpot, goatPosition};
				}
			}
		}
		return new int[] {-1,-1};
	}

	/// <summary>
	/// Finds an empty neighbour of index from which, on the next turn, a tiger could jump some
	/// goat: a goat next to it with an empty landing beyond. Returns the first such neighbour or
	/// -1.
	/// </summary>
	private int findMove2(int index)
	{
		//move next to a goat that can be hunted on the next turn
		if(index > 0)
		{
			for(int i=0; i<8; i++)
			{
				int nextSpot = goatSpotLinks[index,i];
				if(nextSpot > 0 && spot[nextSpot] == MODECONSTANTS.EMPTY)
				{
					for(int j=0; j<8; j++)
					{
						int goatPosition = goatSpotLinks[nextSpot,j];
						// The goat must be next to the candidate spot, and the spot past the goat
						// in the same direction must be empty.
						if(goatPosition > 0 && spot[goatPosition] == MODECONSTANTS.GOAT && goatSpotLinks[goatPosition,j] > 0 && spot[goatSpotLinks[goatPosition,j]] == MODECONSTANTS.EMPTY)
						{
							return nextSpot;
						}
					}
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Finds an empty neighbour of index that touches at least one goat in a direction other than
	/// the one just stepped in; returns the first one or -1.
	/// </summary>
	private int findMove(int index)
	{
		//move next to any goat
		for(int i=0; i<8; i++)
		{
			int nextSpot = goatSpotLinks[index,i];
			if(nextSpot != -1 && spot[nextSpot] == MODECONSTANTS.EMPTY && nextSpot != 0)
			{
				for(int j=0; j<8; j++)
				{
					// Comparing i and j excludes only the goat that lies straight on in the same
					// direction.
					if(i != j && goatSpotLinks[nextSpot,j] > 0 && spot[goatSpotLinks[nextSpot,j]] == MODECONSTANTS.GOAT)
					{
						return nextSpot;
					}
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Any empty neighbour of tigerPosition, with directions scanned 0 to 7 or 7 to 0 at random; -1
	/// when the tiger cannot step.
	/// </summary>
	private int findTigerMove(int tigerPosition)
	{
		//any free neighbour, searched in a random direction order
		bool toggle = UnityEngine.Random.Range(0, 2)==0;
		for(int i=0; i<8; i++)
		{
			int nextSpot = goatSpotLinks[tigerPosition, toggle ? i : 7-i];
			if(nextSpot != -1 && spot[nextSpot] == MODECONSTANTS.EMPTY)
			{
				return nextSpot;
			}
		}
		return -1;
	}

	/// <summary>
	/// Starts the goat's slide to tempToPosition and marks goat animation as running; the turn only
	/// passes on when OnGoatTweenFinished runs. spot is cleared at the goat's recorded position
	/// before it is updated, so a caller that already updated positionInBoard must write spot
	/// afterwards.
	/// </summary>
	private void moveTheGoat(int tempSelectedGoatIndex, int tempToPosition)
	{
		objGt.isGoatAnim = true;
		if(SoundController.instance != null)
		{
			SoundController.instance.PlaySound(2);
		}
		// Stops the turn timer while the move plays out.
		objGt.counterToTurnTimer = -1;
		BoardProperties.goats[tempSelectedGoatIndex].SetActive(true);

		// When the goats are the computer's or a fake opponent's, the slide starts after 0.3 s and
		// the path particles are invoked with the same delay.
		if((GooglePlayRTMScript.isPlayWithFakePlayer || !MODECONSTANTS.isTwoPlayerGame) && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.GOAT && !MODECONSTANTS.isOfflineTwoplayergame)
		{
			//the opponent's move starts with a small delay
			iTween.MoveTo(BoardProperties.goats[tempSelectedGoatIndex],iTween.Hash("position",spotXYZ[tempToPosition],"islocal",true,"time",.2f,"delay",.3f,"easetype",iTween.EaseType.easeInSine,"oncomplete","OnGoatTweenFinished","oncompletetarget",objGt.gameObject));
			MainMenu.instance.objGoatsAndTiger.Invoke("setTheGoatPathParticles", .3f);
		}
		else
		{
			iTween.MoveTo(BoardProperties.goats[tempSelectedGoatIndex],iTween.Hash("position",spotXYZ[tempToPosition],"islocal",true,"time",.2f,"delay",0f,"easetype",iTween.EaseType.easeInSine,"oncomplete","OnGoatTweenFinished","oncompletetarget",objGt.gameObject));
			MainMenu.instance.objGoatsAndTiger.setTheGoatPathParticles();
		}

		// Clears spot at whatever position the goat has recorded; callers in this class set that
		// position first and rewrite spot afterwards.
		spot[BoardProperties.goats[tempSelectedGoatIndex].GetComponent<GoatProperties>().positionInBoard] = MODECONSTANTS.EMPTY;
		BoardProperties.goats[tempSelectedGoatIndex].GetComponent<GoatProperties>().positionInBoard = tempToPosition;
		// Temporary delay; OnGoatTweenFinished replaces it.
		counter = 50;
		if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
		{
			MODECONSTANTS.nooftakenmoves ++;
		}
		// With the gameplay screen hidden the turn is finished at once instead of waiting for the
		// tween callback.
		if(!MainMenu.instance.obj_GamePlay.activeSelf)
		{
			OnGoatTweenFinished();
		}
	}

	/// <summary>
	/// Called when a goat slide ends: removes the path particles and, unless the game has ended
	/// (GAME_MODE 8), records the move for repetition, clears selections, sets the delay for the
	/// tiger side and hands it the turn.
	/// </summary>
	public void OnGoatTweenFinished()
	{
		if(objGt.objTempParticles != null)
		{
			NGUITools.Destroy(objGt.objTempParticles);
		}
		if(MODECONSTANTS.GAME_MODE != 8)
		{
			// fromPosition and toPosition still hold this move's spots here.
			objGt.checkRepeatMoves(fromPosition,toPosition);
			BoardProperties.goatSelection.SetActive(false);
			BoardProperties.tigerSelection.SetActive(false);
			BoardProperties.selectedGoatIndex = -1;
			BoardProperties.selectedTigerIndex = -1;
			// Delay before the tigers act: 50 to 299 calls for a fake tiger opponent, 10 online,
			// 50 to 199 against the computer tiger.
			if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.TIGER)
			{
				counter = UnityEngine.Random.Range(50,300);
			}
			else if(MODECONSTANTS.isTwoPlayerGame)
			{
				counter = 10;
			}
			else if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
			{
				counter = UnityEngine.Random.Range(50,200);
			}
			//next turn is the tigers'
			MODECONSTANTS.PLAY_MODE = 4;
			// Checked after the turn switch, so the next side is known when the board is judged.
			checkTheGameover();
		}
	}

	/// <summary>
	/// Tiger version of moveTheGoat: the same delay rule for a computer or fake tiger, the same
	/// spot clearing at the recorded position, and the same shortcut when the gameplay screen is
	/// hidden.
	/// </summary>
	private void moveTheTiger(int tempSelectedTigerIndex, int tempToPosition)
	{
		objGt.isTigerAnim = true;
		// The move sound is skipped when isGoatHunted is set; the flag is cleared at once, so it
		// only affects this one move.
		if(!MODECONSTANTS.isGoatHunted && SoundController.instance != null)
		{
			SoundController.instance.PlaySound(3);
		}
		MODECONSTANTS.isGoatHunted = false;
		objGt.counterToTurnTimer = -1;
		BoardProperties.tigers[tempSelectedTigerIndex].SetActive(true);

		if((GooglePlayRTMScript.isPlayWithFakePlayer || !MODECONSTANTS.isTwoPlayerGame) && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.TIGER && !MODECONSTANTS.isOfflineTwoplayergame)
		{
			//the opponent's move starts with a small delay
			iTween.MoveTo(BoardProperties.tigers[tempSelectedTigerIndex],iTween.Hash("position",spotXYZ[tempToPosition],"islocal",true,"time",.2f,"easetype",iTween.EaseType.easeInSine,"delay",.3f,"oncomplete","OnTigerTweenFinished","oncompletetarget",objGt.gameObject));
			MainMenu.instance.objGoatsAndTiger.Invoke("setTheTigerPathParticles", .3f);
		}
		else
		{
			iTween.MoveTo(BoardProperties.tigers[tempSelectedTigerIndex],iTween.Hash("position",spotXYZ[tempToPosition],"islocal",true,"time",.2f,"easetype",iTween.EaseType.easeInSine,"oncomplete","OnTigerTweenFinished","oncompletetarget",objGt.gameObject));
			MainMenu.instance.objGoatsAndTiger.setTheTigerPathParticles();
		}

		// Clears spot at the tiger's recorded position, which callers here have often already set
		// to the target; they write TIGER again afterwards.
		spot[BoardProperties.tigers[tempSelectedTigerIndex].GetComponent<TigerProperties>().positionInBoard] = MODECONSTANTS.EMPTY;
		BoardProperties.tigers[tempSelectedTigerIndex].GetComponent<TigerProperties>().positionInBoard = tempToPosition;
		counter = 50;
		if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER)
		{
			MODECONSTANTS.nooftakenmoves ++;
		}
		if(!MainMenu.instance.obj_GamePlay.activeSelf)
		{
			OnTigerTweenFinished();
		}
	}

	/// <summary>
	/// Called when a tiger slide ends: unless the game has ended, records the move, clears
	/// selections and toPosition, and gives the turn to the goats.
	/// </summary>
	public void OnTigerTweenFinished()
	{
		if(objGt.objTempParticles != null)
		{
			NGUITools.Destroy(objGt.objTempParticles);
		}
		if(MODECONSTANTS.GAME_MODE != 8)
		{
			objGt.checkRepeatMoves(fromPosition,toPosition);
			BoardProperties.goatSelection.SetActive(false);
			BoardProperties.tigerSelection.SetActive(false);
			BoardProperties.selectedGoatIndex = -1;
			BoardProperties.selectedTigerIndex = -1;
			toPosition = -1;
			//next turn is the goats': placing while goats are left, moving afterwards
			if(BoardProperties.goatPlacingIndex < BoardProperties.noofgoats)
			{
				// While goats remain to be placed the goats place (2), after that they move (3).
				MODECONSTANTS.PLAY_MODE = 2;
			}
			else
			{
				// 20 applies when none of the branches below sets counter.
				counter = 20;
				MODECONSTANTS.PLAY_MODE = 3;
			}
			// Delay before the goats act: 50 to 499 calls for a fake goat opponent, 20 online, 40
			// to 199 when the local player is the tiger.
			if(GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.GOAT)
			{
				counter = UnityEngine.Random.Range(50,500);
			}
			else if(MODECONSTANTS.isTwoPlayerGame)
			{
				counter = 20;
			}
			else if(MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER)
			{
				counter = UnityEngine.Random.Range(40,200);
			}
			// Run with PLAY_MODE already 3 when goats move, so a goat side with no move ends the
			// game here.
			checkTheGameover();
		}
	}

	/// <summary>
	/// Applies a message from the online opponent, parsed into key/value pairs, according to its
	/// "PM" value. Move messages (2, 3, 4) are replayed through the same helpers as local taps
	/// after every index is range-checked, and each is answered with "PM:13". The other codes cover
	/// timers, game over, power-ups and play-again.
	/// </summary>
	public void receiveTheData(Dictionary<string,string> data)
	{
		int receivedPlayMode = 0;
		// A message without "PM" falls through as 0 and matches no case.
		if(data.ContainsKey("PM"))
		{
			receivedPlayMode = int.Parse(data["PM"]);
		}

		switch(receivedPlayMode)
		{
		//opponent placed a goat
		case 2:
		{
			Debug.Log("===PLACE_THE_ALL_GOATS====");
			// Placement: the spot index must lie within spot before placeTheAllGoat runs.
			if(data.ContainsKey("sPI"))
			{
				int tempToPosition = int.Parse(data["sPI"]);
				if(isIndexInRange(tempToPosition, spot.Length))
				{
					placeTheAllGoat(tempToPosition);
				}
			}
			objGt.isWantAcknowledge = false;
			// Sent whether or not the placement was applied, so the sender stops waiting.
			GooglePlayRTMScript.sendTheData("PM:" + 13);
			break;
		}
		//opponent selected or moved a tiger
		case 4:
		{
			Debug.Log("===TIGERS_TURN====");
			int tempTigerIndex = -1;
			int tempToPosition = -1;
			if(data.ContainsKey("tTI"))
			{
				tempTigerIndex = int.Parse(data["tTI"]);
			}
			if(data.ContainsKey("tTP"))
			{
				tempToPosition = int.Parse(data["tTP"]);
			}
			Debug.Log("tempTigerIndex:" + tempTigerIndex);
			Debug.Log("tempToPosition:" + tempToPosition);
			// tTP of -1 means the opponent only selected a tiger; any other value means a move
			// from the tiger selected earlier.
			if(tempTigerIndex != -1 && tempToPosition == -1)
			{
				if(isIndexInRange(tempTigerIndex, nooftigers))
				{
					Debug.Log("=====selectTheTiger called======");
					selectTheTiger(tempTigerIndex);
				}
			}
			else if(tempToPosition != -1)
			{
				// The move needs a valid tiger, a valid target and a fromPosition already set by
				// an earlier select message.
				if(isIndexInRange(tempTigerIndex, nooftigers) && isIndexInRange(tempToPosition, spot.Length) && isIndexInRange(fromPosition, spot.Length))
				{
					// The selected tiger is forced to the sent index, since placeTheTiger works on
					// the current selection.
					BoardProperties.selectedTigerIndex = tempTigerIndex;
					Debug.Log("=====placeTheTiger called======");
					placeTheTiger(tempToPosition);
				}
			}
			objGt.isWantAcknowledge = false;
			GooglePlayRTMScript.sendTheData("PM:" + 13);
			break;
		}
		//opponent selected or moved a goat
		case 3:
		{
			Debug.Log("===GOATS_TURN====");
			int tempGoatIndex = -1;
			int tempGoatPosition = -1;
			if(data.ContainsKey("tGI"))
			{
				tempGoatIndex = int.Parse(data["tGI"]);
			}
			if(data.ContainsKey("tGP"))
			{
				tempGoatPosition = int.Parse(data["tGP"]);
			}
			Debug.Log("tempGoatIndex:" + tempGoatIndex);
			Debug.Log("tempGoatPosition:" + tempGoatPosition);
			// Goat select: the goat must exist and be on the board before selectTheGoat reads its
			// position.
			if(tempGoatIndex != -1 && tempGoatPosition == -1)
			{
				if(isIndexInRange(tempGoatIndex, BoardProperties.goats.Length) && isIndexInRange(BoardProperties.goats[tempGoatIndex].GetComponent<GoatProperties>().positionInBoard, spot.Length))
				{
					Debug.Log("=====selectTheGoat called======");
					selectTheGoat(tempGoatIndex);
				}
			}
			else if(tempGoatPosition != -1)
			{
				// Goat move: the goat, its current spot, the target and fromPosition from the
				// earlier select must all be in range.
				if(isIndexInRange(tempGoatIndex, BoardProperties.goats.Length) && isIndexInRange(BoardProperties.goats[tempGoatIndex].GetComponent<GoatProperties>().positionInBoard, spot.Length) && isIndexInRange(tempGoatPosition, spot.Length) && isIndexInRange(fromPosition, spot.Length))
				{
					BoardProperties.selectedGoatIndex = tempGoatIndex;
					Debug.Log("=====placeTheGoat called======");
					placeTheGoat(tempGoatPosition);
				}
			}
			objGt.isWantAcknowledge = false;
			GooglePlayRTMScript.sendTheData("PM:" + 13);
			break;
		}
		//opponent's timer
		case 11:
		{
			// The opponent's remaining time is taken only while their marker is active and only if
			// it is lower than the local value.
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
		}
		case 12:
		{
			// Opponent-declared game over, reason 3, with a short counter afterwards.
			objGt.gotoGameOverBy(3);
			counter = 8;
			break;
		}
		//opponent bought back goats
		case 5:
		{
			if(data.ContainsKey("noofgoat"))
			{
				// noofgoat only has to be present and parse as an integer; the buy-back uses this
				// device's own counts.
				int.Parse(data["noofgoat"]);
				objGt.powerUpToBuyBackGoats();
			}
			break;
		}
		//opponent used the tiger leap
		case 6:
		{
			objGt.powerUpToLeapTheTiger();
			break;
		}
		//opponent extended the time
		case 7:
		{
			// Time extension: the opponent's marker is shown and the sent time replaces the local
			// one before the power-up is applied.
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
		}
		//opponent ran out of time
		case 14:
		{
			// A timeout from the opponent only counts while GAME_MODE is still 6.
			if(MODECONSTANTS.GAME_MODE == 6)
			{
				objGt.isGameOverByTimer = true;
				objGt.isGameOverByYou = false;
				objGt.gotoGameOverBy(2);
			}
			objGt.isWantAcknowledge = false;
			GooglePlayRTMScript.sendTheData("PM:" + 13);
			break;
		}
		//opponent wants to play again
		case 8:
		{
			// yesCanRestart 0: no answer yet here. A player whose coins are not above the last
			// raised bet declines with "PM:10"; otherwise the play-again popup is shown and the
			// state becomes 2. State 1 means this side already agreed, so the game restarts at
			// once.
			if(objGt.yesCanRestart == 0)
			{
				// coinsValue is kept as a string and parsed as a long each time.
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
		}
		//opponent accepted to play again
		case 9:
		{
			objGt.yesCanRestart = 3;
			objGt.restartTheGame();
			break;
		}
		//opponent declined to play again
		case 10:
		{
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
	}



	/// <summary>
	/// Half-open range check: 0 &lt;= index &lt; length, so -1 is always out of range.
	/// </summary>
	private bool isIndexInRange(int index, int length)
	{
		return index >= 0 && index < length;
	}

	/// <summary>
	/// Chooses a spot for the computer's next goat. Each empty spot is tried as a goat on the spot
	/// array and undone; safe spots are preferred, and among them lower values from doubleCheck
	/// (worst tiger threat after one tiger step) and getMoveValueForGoat (tiger step count).
	/// Returns -1 only when no spot is empty.
	/// </summary>
	private int findPlaceForGoat()
	{
		// The listed order is fully shuffled below, so it only sets the starting order of the
		// shuffle.
		int[]arrayOfNumbers = new int[] {2,5,14,17,3,4,8,9,10,11,15,16,7,12,0,1,6,13,18,19,20,21,22,23,24};
		int returnValue = -1;
		
		if(BoardProperties.goatPlacingIndex >= 0)
		{
			//shuffling the array
			for (int i=0; i<(arrayOfNumbers.Length-1);i++)
			{
				// Fisher–Yates shuffle, so equal-scoring spots are chosen at random.
				int targetIndex = i + UnityEngine.Random.Range(0,arrayOfNumbers.Length-i);
				
				int temp = arrayOfNumbers[i];
				arrayOfNumbers[i] = arrayOfNumbers[targetIndex];
				arrayOfNumbers[targetIndex] = temp;
			}

			int[]tempIndexArray = new int[] {-1,32};
			// Spots 2, 10, 14 and 22 are the middles of the four edges; the first goat counts as a
			// good spot only there.
			int[]tempIndexArray2 = new int[] {2,10,14,22};

			bool isGoodSpotFound = false;

			// Best doubleCheck value so far, starting at 20; tempIndexArray holds {spot, tiger
			// step count}, with 32 meaning not yet scored.
			int tempDefaultValue = 20;
			
			for(int i =0;i<arrayOfNumbers.Length;i++)
			{
				
				int temp = arrayOfNumbers[i];
				if(spot[temp] == MODECONSTANTS.EMPTY)
				{
					bool isValidGoodSpot = true;
					
					//the first goat may only be placed on one of these spots
					if(BoardProperties.goatPlacingIndex == 0)
					{
						// For the first goat any other spot is treated like an unsafe one.
						isValidGoodSpot = false;
						for(byte k =0;k<tempIndexArray2.Length; k++)
						{
							if(temp==tempIndexArray2[k])
							{
								isValidGoodSpot = true;
							}
						}
					}
					
					// Temporary placement, undone at the end of this iteration.
					spot[temp] = MODECONSTANTS.GOAT;
					
					// Tiger mobility and worst threat are scored with the goat in place.
					int moveValuetiger = getMoveValueForGoat();
					int tempValue = doubleCheck();
					
					// A safe spot is the first good one found, or replaces the current choice if
					// it leaves the tigers no step, or has a lower threat value, or failing that
					// fewer tiger steps.
					if(isSafeBoardForGoat() && isValidGoodSpot) {
						
						if(!isGoodSpotFound)
						{
							tempIndexArray[0] = temp;
							tempIndexArray[1] = moveValuetiger;
							
							isGoodSpotFound=true;
							tempDefaultValue = tempValue;
						}
						else
						{
							// Zero tiger steps wins outright among safe spots.
							if(moveValuetiger==0)
							{
								tempIndexArray[0] = temp;
								tempIndexArray[1] = moveValuetiger;
								isGoodSpotFound=true;
								tempDefaultValue = tempValue;
							}
							else
							{
								if(tempValue<tempDefaultValue)
								{
									tempIndexArray[0] = temp;
									tempIndexArray[1] = moveValuetiger;
									tempDefaultValue = tempValue;
									isGoodSpotFound=true;
								}
								else
								{
									// When the threat value is not lower, fewer tiger steps still
									// replaces the choice.
									if(tempIndexArray[1]>moveValuetiger)
									{
										tempIndexArray[0] = temp;
										tempIndexArray[1] = moveValuetiger;
										tempDefaultValue = tempValue;
										isGoodSpotFound=true;
									}
								}
							}
						}
						
					}else{
						// Unsafe spots only compete while no safe spot has been found, and never
						// mark one as found.
						if(!isGoodSpotFound)
						{
							if(tempValue<tempDefaultValue)
							{
								tempIndexArray[0] = temp;
								tempIndexArray[1] = moveValuetiger;
								tempDefaultValue = tempValue;
							}
							else
							{
								if(tempIndexArray[1]>moveValuetiger)
								{
									tempIndexArray[0] = temp;
									tempIndexArray[1] = moveValuetiger;
									tempDefaultValue = tempValue;
								}
							}
						}
					}
					

					// Keeps some empty spot as the answer even if none passed the comparisons.
					if(tempIndexArray[0] == -1)
					{
						tempIndexArray[0] = temp;
						tempIndexArray[1] = 32;
					}

					// Undo the trial goat so the next candidate sees the real board.
					spot[temp] = MODECONSTANTS.EMPTY;
				}
				
				
			}
			// The chosen spot, or -1 if the board had no empty spot.
			returnValue = tempIndexArray[0];

		}

		return returnValue;
	}

	/// <summary>
	/// Chooses the computer's next goat move and returns its target, or -1 when no goat can move;
	/// the moving goat's index goes to aiSelectedGoatIndex. Each goat's step to each empty
	/// neighbour is tried on spot and undone, then ranked like findPlaceForGoat with an extra
	/// tie-break on the source spot.
	/// </summary>
	private int findMoveforGoat()
	{
		int[] arrayOfNumbers = new int[] {2,5,14,17,3,4,8,9,10,11,15,16,7,12,0,1,6,13,18,19,20,21,22,23,24};
		
		//shuffling the array
		
		for (int i=0; i<(arrayOfNumbers.Length-1);i++)
		{
			int targetIndex = i + UnityEngine.Random.Range(0,arrayOfNumbers.Length-i);
			
			int temp = arrayOfNumbers[i];
			arrayOfNumbers[i] = arrayOfNumbers[targetIndex];
			arrayOfNumbers[targetIndex] = temp;
		}

		// Reset so a call that finds nothing does not leave a stale goat index.
		aiSelectedGoatIndex = -1;

		// Best move so far as {from, to, tiger step count, source exposure}; 24 tiger steps is the
		// starting value to beat.
		int[]tempIndexArray = new int[] {-1,-1,24,0};

		bool isGoodSpotFound = false;
		int tempDefaultValue = 20;
		bool isRepeatedMovesOccured = false;
		for(int i =0;i<arrayOfNumbers.Length;i++)
		{
			int tempfrom  = arrayOfNumbers[i];
			// getGoatPlaceValue(tempfrom) counts jumps a tiger could make from the source spot;
			// lower is better in ties.
			int goatsstatus = getGoatPlaceValue(tempfrom);
			if(spot[tempfrom] == MODECONSTANTS.GOAT)
			{
				int tempto = -1;
				for(int j=0;j< 8 ; j++)
				{
					
					// Once a safe move leaving the tigers no step is held, the other directions of
					// this goat are skipped.
					if(isGoodSpotFound && tempIndexArray[2] == 0)	// the tigers cannot move at all, no better move exists
					{
						break;
					}
					int tempMiddle = goatSpotLinks[tempfrom,j];
					if(tempMiddle != -1 && spot[tempMiddle] == MODECONSTANTS.EMPTY)
					{
						tempto = tempMiddle;
						
						// Trial move, undone at the end of this iteration.
						spot[tempfrom] = MODECONSTANTS.EMPTY;
						spot[tempto] = MODECONSTANTS.GOAT;
						
						int moveValuetiger = getMoveValueForGoat();
						int tempValue = doubleCheck();
						
						// Safe moves: the first safe move or one with zero tiger steps is taken;
						// otherwise a lower threat, then fewer tiger steps, then equal steps with
						// lower source exposure replace it.
						if(isSafeBoardForGoat()) {
							
							// Once a safe candidate is flagged as a repeat while a move is already
							// held, later safe moves can only replace the held one by being
							// zero-step moves.
							if(objGt.isAIRepeatedMovesExceeded(tempfrom,tempMiddle)  && (tempIndexArray[0] != -1)) // assumption: last 3 goat moves are same positions back and forth
							{
								
								isRepeatedMovesOccured = true;
							}
							
							if(!isGoodSpotFound || moveValuetiger==0)
							{
								tempIndexArray[0] = tempfrom;
								tempIndexArray[1] = tempto;
								tempIndexArray[2] = moveValuetiger;
								tempIndexArray[3] = goatsstatus;
								
								isGoodSpotFound=true;
								tempDefaultValue = tempValue;
							}
							else
							{
									// The repeat flag stays set for the rest of the search once
									// raised.
									if(tempValue<tempDefaultValue && !isRepeatedMovesOccured)
									{
										tempIndexArray[0] = tempfrom;
										tempIndexArray[1] = tempto;
										tempIndexArray[2] = moveValuetiger;
										tempIndexArray[3] = goatsstatus;
										tempDefaultValue = tempValue;
										isGoodSpotFound=true;
									}
									else if(tempIndexArray[2]>moveValuetiger && !isRepeatedMovesOccured)
									{
										tempIndexArray[0] = tempfrom;
										tempIndexArray[1] = tempto;
										tempIndexArray[2] = moveValuetiger;
										tempIndexArray[3] = goatsstatus;
										tempDefaultValue = tempValue;
										isGoodSpotFound=true;
									}
									else if(tempIndexArray[2] == moveValuetiger && tempIndexArray[3] > goatsstatus && !isRepeatedMovesOccured)
									{
										tempIndexArray[0] = tempfrom;
										tempIndexArray[1] = tempto;
										tempIndexArray[2] = moveValuetiger;
										tempIndexArray[3] = goatsstatus;
										tempDefaultValue = tempValue;
										isGoodSpotFound=true;
									}
							}
							
						}else{
							// Unsafe moves compete only while no safe move has been found, using
							// the same order of comparisons.
							if(!isGoodSpotFound)
							{
								if(tempValue<tempDefaultValue)
								{
									tempIndexArray[0] = tempfrom;
									tempIndexArray[1] = tempto;
									tempIndexArray[2] = moveValuetiger;
									tempIndexArray[3] = goatsstatus;
									tempDefaultValue = tempValue;
								}
								else
								{
									if(tempIndexArray[2]>moveValuetiger)
									{
										tempIndexArray[0] = tempfrom;
										tempIndexArray[1] = tempto;
										tempIndexArray[2] = moveValuetiger;
										tempIndexArray[3] = goatsstatus;
										tempDefaultValue = tempValue;
									}
									else if(tempIndexArray[2] == moveValuetiger && tempIndexArray[3] > goatsstatus )
									{
										tempIndexArray[0] = tempfrom;
										tempIndexArray[1] = tempto;
										tempIndexArray[2] = moveValuetiger;
										tempIndexArray[3] = goatsstatus;
										tempDefaultValue = tempValue;
									}
								}
							}
						}
						
						// Keeps a legal move as the answer even if none passed the comparisons.
						if(tempIndexArray[0] == -1)
						{
							tempIndexArray[0] = tempfrom;
							tempIndexArray[1] = tempto;
							tempIndexArray[2] = 24;
							tempDefaultValue = tempValue;
						}
						
						//reset to original position
						spot[tempfrom] = MODECONSTANTS.GOAT;
								// Undo the trial move before the next direction.
								spot[tempMiddle] = MODECONSTANTS.EMPTY;
								
					}

				}	//for loop towards 8 directions
			}
			
		}

		// The moving goat is found by its position; hunted goats have -1 and so never match a real
		// spot.
		for(int i = 0;i<BoardProperties.goats.Length;i++)
		{
			int position = BoardProperties.goats[i].GetComponent<GoatProperties>().positionInBoard;

			if(position == tempIndexArray[0])
			{
				aiSelectedGoatIndex = i;
				break;
			}
		}

		// Shifts the move history down one row and stores this choice in row 0.
		this.lastMoves [2, 0] = this.lastMoves [1, 0];
		this.lastMoves [2, 1] = this.lastMoves [1, 1];
		this.lastMoves [1, 0] = this.lastMoves [0, 0];
		this.lastMoves [1, 1] = this.lastMoves [0, 1];
		this.lastMoves [0, 0] = tempIndexArray [0];
		this.lastMoves [0, 1] = tempIndexArray [1];
		// -1 when no goat had an empty neighbour.
		return tempIndexArray[1];
	}

	/// <summary>
	/// Worst case for the goats after one tiger step: every tiger's step to each empty neighbour is
	/// tried and undone, and the largest possibleHit result is returned.
	/// </summary>
	public int doubleCheck()
	{
		int returnValue = 0;
		for(int i =0;i<spot.Length;i++)
		{
			if(spot[i] ==MODECONSTANTS.TIGER)
			{
				int fromi = i;
				for(byte j=0;j < 8;j++)
				{
					int tempto = goatSpotLinks[fromi,j] ;
					if(tempto != -1 && spot[tempto] == MODECONSTANTS.EMPTY)
					{
						// Trial tiger step, undone right after possibleHit.
						spot[fromi] = MODECONSTANTS.EMPTY;
						spot[tempto] = MODECONSTANTS.TIGER;
						int temp2 = possibleHit();
						spot[fromi] = MODECONSTANTS.TIGER;
						spot[tempto] = MODECONSTANTS.EMPTY;
						if(temp2 >returnValue)
						{
							returnValue = temp2;
						}
					}
				}
			}
		}
		return returnValue;
	}

	/// <summary>
	/// Counts every jump the tigers have on the current spot array. A single jump is counted as 2
	/// or more when blocking it still leaves the board unsafe, so lone threats that cannot be
	/// answered score as badly as double threats.
	/// </summary>
	public int possibleHit()
	{
		int count = 0;
		int from = -1;
		int to = -1;
		for(int i =0;i<spot.Length;i++)
		{
			if(spot[i] ==MODECONSTANTS.TIGER)
			{
				for(int j=0;j < 8;j++)
				{
					int tempto = goatSpotLinks[i,j] ;
					if(tempto != -1 && spot[tempto] == MODECONSTANTS.GOAT)
					{
						int temptemp = goatSpotLinks[tempto,j];
						if(temptemp != -1 && spot[temptemp] == MODECONSTANTS.EMPTY)
						{
							// Remembers the last jump found; with a count of 1 this is the only
							// one.
							to = temptemp;
							from = tempto;
							count ++;
						}
					}
				}
			}
		}

		if(count ==1)
		{
			if(MODECONSTANTS.PLAY_MODE == 2)
			{
				// While placing, the threat is blocked by putting a goat on the landing spot; if
				// the board is still unsafe the count goes to 2.
				spot[to] = MODECONSTANTS.GOAT;
				if(!isSafeBoardForGoat())
				{
					count++;
				}
				spot[to] = MODECONSTANTS.EMPTY;
			}
			else
			{
				// While moving, each goat next to the landing spot, other than the threatened one,
				// is tried as the blocker; every unsafe result adds 1.
				for(int i=0; i< 8;i++)
				{
					int temp = goatSpotLinks[to,i];
					if(temp != -1 && temp != from)
					{
						if(spot[temp] == MODECONSTANTS.GOAT)
						{
							spot[to] = MODECONSTANTS.GOAT;
							spot[temp] = MODECONSTANTS.EMPTY;
							if(!isSafeBoardForGoat())
							{
								count++;
							}
							spot[to] = MODECONSTANTS.EMPTY;
							spot[temp] = MODECONSTANTS.GOAT;
						}
					}
				}
			}
		
		}
		return count;
	}

	/// <summary>
	/// Only during goat movement (PLAY_MODE 3): counts directions in which a tiger standing on
	/// position could jump a neighbouring goat onto an empty spot; 0 in any other mode.
	/// </summary>
	public int getGoatPlaceValue(int position)
	{
		int returnValue = 0;
		if(MODECONSTANTS.PLAY_MODE == 3)
		{
			for(byte j=0;j<8;j++)
			{
				// Neighbour in direction j holds a goat and the spot past it in the same direction
				// is empty.
				int temp = goatSpotLinks[position,j];
				if(temp != -1)
				{
					if(spot[temp] == MODECONSTANTS.GOAT)
					{
						int temp2 = goatSpotLinks[temp,j];
						if(temp2 != -1)
						{
							if(spot[temp2] == MODECONSTANTS.EMPTY) 
								returnValue ++;
						}
					}
				}
			}
		}
		
		return returnValue;
	}
	
	/// <summary>
	/// Tiger mobility: the number of empty neighbours summed over all tigers, jumps not counted.
	/// With four tigers on empty corners this is 12.
	/// </summary>
	private int getMoveValueForGoat()
	{
		int returnValue = 0;
		for(int i=0;i<noofspots;i++)
		{
			if(spot[i] == MODECONSTANTS.TIGER)
			{
				for(byte j=0;j<8;j++)
				{
					int temp = goatSpotLinks[i,j];
					if(temp!=-1)
					{
						if(spot[temp] == MODECONSTANTS.EMPTY)
						{
							returnValue ++;
						}
					}
				}
			}
		}
		return returnValue;
	}

	/// <summary>
	/// Returns false as soon as any goat can be taken: a tiger on one side of it with the opposite
	/// side empty, or tigers on both sides where either tiger has any empty neighbour.
	/// </summary>
	private bool isSafeBoardForGoat()
	{
		bool isSafeBoard = true;
		for(int i=0 ;i< noofspots;i++)
		{
			int fromi = i;
			if(spot[fromi] == MODECONSTANTS.GOAT)
			{
				for(byte decindex=0;decindex < 8;decindex++)
				{
					//pre condition is that decided spot should be MODECONSTANTS.EMPTY
						int de = goatSpotLinks[fromi,decindex];
						// Opposite direction: (d+4)%8. Example: goat on 6, d 5 gives 12 and the
						// opposite gives 0, so a tiger on 0 with 12 empty makes the board unsafe.
						int left = goatSpotLinks[fromi,(decindex+4)%8];
						
						//First hand chacking
						if(de != -1 && spot[de] == MODECONSTANTS.EMPTY && left != -1 && spot[left] == MODECONSTANTS.TIGER)
						{
							// Immediate threat: the tiger on the left side can jump straight over
							// this goat.
							isSafeBoard = false;

							return isSafeBoard;
						}

						//4th hand chacking
						if(de != -1 && left != -1)
						{
							// Goat between two tigers: unsafe when either of them has any empty
							// neighbour to move to.
							if(spot[de] == MODECONSTANTS.TIGER && spot[left] == MODECONSTANTS.TIGER)
							{
								for(byte tt = 0;tt < 8;tt++)
								{
									int d = goatSpotLinks[de,tt];
									int l = goatSpotLinks[left,tt];
									if((d != -1 && spot[d] == MODECONSTANTS.EMPTY) || (l !=-1 && spot[l] == MODECONSTANTS.EMPTY))
									{
										isSafeBoard = false;
										return isSafeBoard;
									}
								}
							}
						}
						
					}
				}
			}
		return isSafeBoard;
	}

		
}
