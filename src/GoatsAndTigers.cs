/*
 * Runs one match of the goats-and-tigers board game as a Unity MonoBehaviour. It prepares the
 * screen, then hands per-frame updates, tween callbacks, power-up presses and incoming network
 * data to the board object that selectedBoardIndex picks (0 TriangleMiniBoard, 1 TriangleBoard, 2
 * TriangleBigBoard, 3 SquareBoard). Update runs a small state machine on MODECONSTANTS.GAME_MODE:
 * GAME_PLAY drives the board, GAME_OVER_BY shows the reason banner and schedules gotoGameOver, and
 * GAME_OVER builds the result page, credits XP and coins, and animates the totals. The turn timer,
 * repeat-move limits, pause panel and chat are kept here too, sharing static state in
 * MODECONSTANTS, BoardProperties, CONTROLLER and MainMenu.instance. Messages to the opponent are
 * comma-separated key:value strings sent through GooglePlayRTMScript.sendTheData, and some are
 * resent until the peer acknowledges them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoatsAndTigers : MonoBehaviour {
	/// <summary>
	/// Values written to MODECONSTANTS.GAME_MODE. Update switches on them, and only SPLASH,
	/// MAIN_MENU, GAME_PLAY, GAME_OVER_BY and GAME_OVER have cases there; the first two do nothing.
	/// </summary>
	public const byte SPLASH = 0;
	public const byte MAIN_MENU = 1;
	public const byte SETTINGS = 2;
	public const byte ABOUT = 3;
	public const byte HELP = 4;
	public const byte EXIT = 5;
	public const byte GAME_PLAY = 6;
	public const byte GAME_OVER = 8;
	public const byte GAME_OVER_BY = 9;
	/// <summary>
	/// Seconds allowed per turn, restored by startTheGame and by the time-extension power-up.
	/// blinkTheTurnText subtracts a frame's delta before it shows (int)timeLeft, so a fresh 61
	/// first appears as 60. The turn ends on the frame the value falls below 1.
	/// </summary>
	public const float TIME_DURATION = 61;
	
	#region Scene Properties
	//GamePlay Variables
	public UILabel uiLabelGoatsKilled;
	public UIWidget goatsLeftWidget;
	public UILabel uiLabelCoinsInGameScreen;
	public UILabel goatsLeftLabel, tigersCorneredLabel;
	public GameObject objTigersCornered;
	public UISprite uiSpriteMyProfileTeam, uiSpriteOpponentProfileTeam;
	public UITexture boardUITexture, uiTextureMPGoatOrTiger, uiTextureSPGoatOrTiger, uiTextureNotSignedSPGoatOrTiger;
	public GameObject okButtonInMPWonPage, okButtonInMPLosePage;
	public GameObject uiPlayAgainLabelInMPLosePage, uiPlayAgainLabelInMPWonPage;
	
	/// <summary>
	/// Parent of all six result pages. Start stores its local position so that
	/// resetTheResultScreenAnim can put it back after the slide-in tween at game over.
	/// </summary>
	public GameObject obj_ResultScreens;
	public GameObject obj_SP_WonPage, obj_SP_NotSigned_WonPage, obj_SP_LosePage, obj_SP_NotSigned_LosePage, obj_MP_WonPage, obj_MP_LosePage, obj_MP_PlayaginPopup;
	public UILabel uiLabelPlayAgainPleaseWait;
	public PlayagainScript objPlayAgainScript;

	public UISprite uiLabelSP_Won, uiLabelSP_NotSigned_Won, uiLabelSP_Lose, uiLabelSP_NotSigned_Lose;
	public UISprite uiLabelMP_Won, uiLabelMP_Lose;
	public UILabel uiLabelMP_CurrentGameXp_InWonPage, uiLabelMP_CurrentGameCoins_InWonPage, uiLabelMP_CurrentGameXp_InLosePage, uiLabelMP_CurrentGameCoins_InLosePage;
	public UILabel uiLabelSP_CurrentGameXp_InWonPage, uiLabelSP_CurrentGameCoins_InWonPage, uiLabelSP_CurrentGameXp_InLosePage, uiLabelSP_CurrentGameCoins_InLosePage;
	
	public UILabel uiLabelMP_TotalXp_InWonPage, uiLabelMP_TotalCoins_InWonPage, uiLabelMP_TotalXp_InLosePage, uiLabelMP_TotalCoins_InLosePage;
	public UILabel uiLabelSP_TotalXp_InWonPage, uiLabelSP_TotalCoins_InWonPage, uiLabelSP_TotalXp_InLosePage, uiLabelSP_TotalCoins_InLosePage;
	/// <summary>
	/// Grids listing the statistics earned on the multiplayer and single-player result pages.
	/// GAME_OVER destroys the grid's old children before findTheStatisticsFromGamePlay asks it to
	/// reposition.
	/// </summary>
	public UIGrid resultMPAchievedGrid, resultSPAchievedGrid;
	public GameObject resultAchievedItemPrefab;

	/// <summary>
	/// Frame countdown shared by the GAME_OVER_BY and GAME_OVER branches of Update. gotoGameOverBy
	/// sets it to 10, gotoGameOver sets it to 2, and GAME_PLAY holds it at 70 while the board
	/// updates. Once isAnim is set in GAME_OVER it counts up instead, and the totals animation runs
	/// only after it passes 45.
	/// </summary>
	private int counter;
	/// <summary>
	/// One object per board layout. startTheGame creates each one the first time its board index is
	/// used and then reuses it across restarts, so a board's fields outlive a single match.
	/// </summary>
	private TriangleBoard objTriangleBoard;
	private SquareBoard objSquareBoard;
	private TriangleMiniBoard objTriangleMiniBoard;
	private TriangleBigBoard objTriangleBigBoard;
	/// <summary>
	/// Static, so the choice survives between matches. It selects the board object in each switch,
	/// indexes the per-board arrays in MODECONSTANTS, names the texture "GamePlay/board"+index, and
	/// is reported 1-based in matchInfo.board (index 2 is sent as "3").
	/// </summary>
	public static int selectedBoardIndex = 1;
	
	/// <summary>
	/// Three-row history of the local side's moves as (from, to), newest in row 0, with -1 marking
	/// an empty slot. checkRepeatMoves shifts it, and isRepeatedMovesExceeded reads row 0.
	/// </summary>
	public int[,] lastMoves = new int[,]{ {-1,-1},{-1,-1},{-1,-1} };
	/// <summary>
	/// The same history for the other side, kept by checkAIRepeatMoves and read by
	/// isAIRepeatedMovesExceeded.
	/// </summary>
	public int[,] AiLastMoves = new int[,]{ {-1,-1},{-1,-1},{-1,-1} };
	
	/// <summary>
	/// Last message waiting for an acknowledgement. While acknowledgeCounter runs, Update resends
	/// it every CONTROLLER.ackDelay frames; GAME_OVER and startTheGame clear it.
	/// </summary>
	public string sentData = string.Empty;
	
	//chat
	public UITexture yourImage, oppoenentImage;
	public GameObject objPausePanel, objPauseAndQuit, objPauseMode, objChatButton;
	public UISprite objPlayerOrangeRoundRect, objOppOrangeRoundRect;
	public GameObject objChatPanel;
	public UIGrid objChatGrid;
	public GameObject chatListItemPrefab;
	public GameObject objChatIncomeMsgPanel;
	public UILabel labelSendMsg;
	public UIInput uiInput;
	public UILabel labelIncomMsg;
	public UISprite labelIncomMsgSprite;

	public UISprite uiLabelGameOverBy, uiLabelGameOverByBlocked;
	/// <summary>
	/// End-of-match flags that gotoGameOverBy and blinkTheTurnText set and GAME_OVER reads, in a
	/// fixed order, to decide whether the local player won. isGameOverByYou marks the local player
	/// as the one at fault.
	/// </summary>
	public bool isGameOverByTimer;
	public bool isGameOverByRepeatedMoves;
	public bool isGameOverByYou;
	public bool isGameOverByGoatBlocked;
	/// <summary>
	/// Controls restartTheGame in two-player matches. At 0 it sends a play-again request and moves
	/// to 1, at 3 it restarts at once, and GAME_OVER sets it to -1 when the coin total no longer
	/// covers the bet.
	/// </summary>
	public int yesCanRestart;
	
	private BoardProperties boardProperties;
	/// <summary>
	/// Set to MODECONSTANTS.POWERUP_TIGER_LEAP when the leap power-up is pressed, and back to 0 by
	/// enableThePowerUpButtons and startTheGame.
	/// </summary>
	public byte powerupsIndex;
	public GameObject objPowerUps;
	public UISprite powerUpmsg;
	/// <summary>
	/// Slot numbers shared by BoardProperties.noofpowerup, uiLabelNoofpowerups and the first index
	/// of MODECONSTANTS.powerUpsCoinValue. They are also the values placed in isShowPowerUpmsg.
	/// </summary>
	const byte POWERUP_BUYGOAT = 0;
	const byte POWERUP_LEAPTIGER = 1;
	const byte POWERUP_TIMEEXTENSION = 3;
	const byte POWERUP_HINT = 4;
	public bool isTigerAnim, isGoatAnim;
	/// <summary>
	/// Drive the blinking power-up message in Update. The counter runs a 56-frame cycle, and the
	/// timer is the number of cycles left; a timer of 0 makes the message blink until a tween
	/// callback or enableThePowerUpButtons clears it.
	/// </summary>
	byte powerUpMsgCounter, powerUpMsgTimer;
	/// <summary>
	/// -1 means no power-up message is showing; otherwise it holds the slot of the power-up whose
	/// message blinks.
	/// </summary>
	int isShowPowerUpmsg=-1;
	public UIButton objBuyGoatButton;
	public UIButton objLeapTigerButton;
	public UIButton objTimeExtnButton;
	public UIButton objHintButton;
	/// <summary>
	/// Remaining-use labels, each showing 3 minus BoardProperties.noofpowerup for its slot.
	/// enableThePowerUpButtons skips null entries, but the power-up handlers index the array
	/// directly.
	/// </summary>
	public UILabel[] uiLabelNoofpowerups;
	
	public GameObject objParticlesTiger, objParticlesGoat;

	//timer
	public UILabel myTimerLabel;
	public UILabel opponentTimerLabel;
	/// <summary>
	/// Time left in the current turn, shown on whichever profile holds the turn. blinkTheTurnText
	/// lowers it by Time.deltaTime while counterToTurnTimer is not negative.
	/// </summary>
	public float timeLeft = TIME_DURATION;
	public bool isTimeReceived;
	public byte tempTimeReceivedCounter;

	/// <summary>
	/// Number of consecutive local moves that exactly undo the move before them. Any other move
	/// resets it to 0.
	/// </summary>
	int repeatMoveCount;
	/// <summary>
	/// The same count for the other side, kept by checkAIRepeatMoves.
	/// </summary>
	public int AIRepeatMoveCount;

	//used for anim
	long tempAnimCoinValue;
	long tempAnimXpValue;
	long tempAnimCurrentGameCoinValue;
	long tempAnimCurrentGameXPValue;
	byte isAnim;//0-no, 1-start, 2-end
	
	/// <summary>
	/// Rest positions of the won labels. A win with no statistic earned moves the label 107 units
	/// down, and the next win restores it from here.
	/// </summary>
	Vector3 positionLabelMP_Won, positionLabelSP_Won;
	public FireworksAnimationScript winningFireWorkAnimScript;
	public byte animHintRepeatCount;

	public UILabel testLabel;

	//going to handle the disconnect situation
	public bool isWantAcknowledge;
	/// <summary>
	/// Works with isWantAcknowledge just above. While that flag is set, GAME_PLAY stops updating
	/// the board and resends sentData each time this counter falls from CONTROLLER.ackDelay to 0;
	/// PM 13 from the peer clears the flag in receiveTheData.
	/// </summary>
	public int acknowledgeCounter;
	/// <summary>
	/// Grace period, in seconds, after the opponent's turn has run out in a two-player match.
	/// blinkTheTurnText refills it to 10 whenever neither side's time has expired.
	/// </summary>
	public float bufferTime;
	public int goatFromPosition;
	public int tigerFromPosition;
	public GameObject bufferTimerWheel;

	//powerup calculation
	bool isUsedBuyGoat;
	/// <summary>
	/// Together with isUsedBuyGoat above, set when that power-up is pressed and cleared by
	/// startTheGame. isUsedBuyGoat blocks the goat statistic and the move-count XP bonus.
	/// </summary>
	bool isUsedTigerLeap;
	/// <summary>
	/// Latest particle clone attached to a piece by setTheTigerPathParticles or
	/// setTheGoatPathParticles.
	/// </summary>
	public GameObject objTempParticles;
	
	/// <summary>
	/// Frame counter for the turn timer. A negative value switches timing off in blinkTheTurnText;
	/// otherwise it advances each call and drives the 32-frame blink under 10 seconds.
	/// </summary>
	public int counterToTurnTimer;

	/// <summary>
	/// Home position of obj_ResultScreens, taken in Start before any tween moves it.
	/// </summary>
	private Vector3 resultScreenPos;

	#endregion

	#region Scene Events

	// Use this for initialization
	void Start () {
		// The won-label positions are captured before anything can shift them, so GAME_OVER can
		// restore them on each win.
		positionLabelMP_Won = uiLabelMP_Won.transform.localPosition;
		positionLabelSP_Won = uiLabelSP_Won.transform.localPosition;
		boardUITexture.gameObject.SetActive(false);
		objParticlesTiger.SetActive(false);
		objParticlesGoat.SetActive(false);

		// Two-player is the default every time this component starts; setTheSinglePlayer clears it
		// before a single-player match.
		MODECONSTANTS.isTwoPlayerGame = true;
		resultScreenPos = new Vector3(obj_ResultScreens.transform.localPosition.x,obj_ResultScreens.transform.localPosition.y,obj_ResultScreens.transform.localPosition.z);
	}
	
	/// <summary>
	/// Starts a fresh match. It clears acknowledgement, power-up, timer and game-over state, hides
	/// every result page, loads and starts the selected board, sets up team sprites and power-up
	/// buttons, and registers the match on the server. restartTheGame calls it again before the
	/// board's own restartTheGame.
	/// </summary>
	public void startTheGame () {
		sentData = string.Empty;
		isWantAcknowledge = false;
		bufferTimerWheel.SetActive(false);

		isUsedBuyGoat = false;
		isUsedTigerLeap = false;

		isTimeReceived = false;
		tempTimeReceivedCounter = 0;

		if (winningFireWorkAnimScript != null)
			winningFireWorkAnimScript.hideCamera ();
		isGameOverByTimer = false;
		isGameOverByRepeatedMoves = false;
		isGameOverByYou = false;
		isGameOverByGoatBlocked = false;

		isTigerAnim = false;
		isGoatAnim = false;
		isAnim = 0;
		uiLabelGameOverBy.gameObject.SetActive (false);
		uiLabelGameOverByBlocked.gameObject.SetActive (false);
		uiLabelPlayAgainPleaseWait.gameObject.SetActive (false);
		
		objChatButton.SetActive (MODECONSTANTS.isTwoPlayerGame);
		
		obj_ResultScreens.SetActive (false);
		obj_MP_WonPage.SetActive (false);
		obj_MP_LosePage.SetActive (false);
		obj_SP_WonPage.SetActive (false);
		obj_SP_LosePage.SetActive (false);
		obj_SP_NotSigned_WonPage.SetActive (false);
		obj_SP_NotSigned_LosePage.SetActive (false);
		
		// The cornered-tiger count is static, so it must be zeroed here, or the tiger statistic in
		// findTheStatisticsFromGamePlay would see the last match's value.
		MODECONSTANTS.nooftigersCornered=0;
		tigersCorneredLabel.text = "" + MODECONSTANTS.nooftigersCornered;
		
		// The toss winner tells the peer which team the peer plays (YOUR_TEAM) and adds ST:1. On
		// the other device receiveTheData takes YT as its own team and, since ST is above -1,
		// calls startTheGame there as well.
		if (MODECONSTANTS.isHeWonToss && MODECONSTANTS.isTwoPlayerGame) {
			string sendString = "YT:"+MODECONSTANTS.YOUR_TEAM+",";
			sendString += "ST:"+1;
			GooglePlayRTMScript.sendTheData(sendString);
		}
		
		MainMenu.instance.obj_TossWinPage.SetActive (false);
		MainMenu.instance.obj_TossLosePage.SetActive (false);

		// Hiding the main menu is what lets Update run the game logic and makes receiveTheData
		// send incoming messages to the board rather than to the lobby handlers.
		MainMenu.instance.gameObject.SetActive(false);
		MainMenu.instance.lastPageIndex = 1;

		// Unused assets are released and the texture reference is dropped before the next board
		// image loads, so two board textures are not kept together.
		Resources.UnloadUnusedAssets ();
		boardUITexture.gameObject.SetActive(true);
		boardUITexture.mainTexture = null;
		boardUITexture.mainTexture = Resources.Load ("GamePlay/board"+selectedBoardIndex) as Texture2D;
		MainMenu.instance.obj_GamePlay.SetActive (true);
		CONTROLLER.objCurrentPage = MainMenu.instance.obj_GamePlay;
		// Each case sizes the texture to that board's art, creates the board object on first use,
		// resets its vertical offset and starts it. An index outside 0 to 3 loads a texture but
		// starts no board.
		switch (selectedBoardIndex) {
		case 0:
			boardUITexture.width = 596;
			boardUITexture.height = 519;
			if (objTriangleMiniBoard == null) {
				objTriangleMiniBoard = new TriangleMiniBoard (this);
			}
			objTriangleMiniBoard.offsetY = 0;
			boardUITexture.transform.localPosition = new Vector3 (0, objTriangleMiniBoard.offsetY, 0);
			objTriangleMiniBoard.Start ();
			break;
		case 1:
			boardUITexture.width = 805;
			boardUITexture.height = 520;
			if (objTriangleBoard == null) {
				objTriangleBoard = new TriangleBoard (this);
			}
			objTriangleBoard.offsetY = 0;
			boardUITexture.transform.localPosition = new Vector3 (0, objTriangleBoard.offsetY, 0);
			objTriangleBoard.Start ();
			break;
		case 2:
			boardUITexture.width = 949;
			boardUITexture.height = 539;
			if (objTriangleBigBoard == null) {
				objTriangleBigBoard = new TriangleBigBoard (this);
			}
			objTriangleBigBoard.offsetY = 0;
			boardUITexture.transform.localPosition = new Vector3 (0, objTriangleBigBoard.offsetY, 0);
			objTriangleBigBoard.Start ();
			break;
		case 3:
			boardUITexture.width = 573;
			boardUITexture.height = 500;
			if (objSquareBoard == null) {
				objSquareBoard = new SquareBoard (this);
			}
			objSquareBoard.offsetY = 0;
			boardUITexture.transform.localPosition = new Vector3 (0, objSquareBoard.offsetY, 0);
			objSquareBoard.Start ();
			break;
		}
		
		// From here Update's GAME_PLAY branch begins calling the board's update each frame.
		MODECONSTANTS.GAME_MODE = GAME_PLAY;
		
		objChatPanel.gameObject.SetActive (false);
		objChatIncomeMsgPanel.gameObject.SetActive (false);
		
		timeLeft = TIME_DURATION;
		// The orange frame marks whose turn it is, and it opens on the goat side's profile.
		// blinkTheTurnText treats the player's frame being active as "my turn".
		if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER) {
			uiSpriteMyProfileTeam.spriteName = "tiger";
			uiSpriteOpponentProfileTeam.spriteName = "goat";
			objPlayerOrangeRoundRect.gameObject.SetActive (false);
			objOppOrangeRoundRect.gameObject.SetActive (true);
		}
		else {
			uiSpriteMyProfileTeam.spriteName = "goat";
			uiSpriteOpponentProfileTeam.spriteName = "tiger";
			objPlayerOrangeRoundRect.gameObject.SetActive (true);
			objOppOrangeRoundRect.gameObject.SetActive (false);
		}
		if (CONTROLLER.matchInfo == null) {
			CONTROLLER.matchInfo = new MatchInfo();
		}
		// Opponent id "0" marks the match record at start; the GAME_OVER setup writes "1" before
		// submitting the result.
		CONTROLLER.matchInfo.opponentid = 0+"";
		CONTROLLER.matchInfo.board = (selectedBoardIndex+1) + "";
		CONTROLLER.matchInfo.face = (MODECONSTANTS.MY_TEAM) + "";
		isShowPowerUpmsg = -1;
		objParticlesTiger.SetActive(false);
		objParticlesGoat.SetActive(false);
		
		powerUpmsg.gameObject.SetActive(false);
		
		objPowerUps.SetActive (MODECONSTANTS.isPowerUpPlay);
		// All five power-up use counts are zeroed, including slot 2, which has no button here.
		// Goat players get live buttons and tiger players disabled ones, matching the opening turn
		// frame above.
		BoardProperties.noofpowerup [0] = 0;
		BoardProperties.noofpowerup [1] = 0;
		BoardProperties.noofpowerup [2] = 0;
		BoardProperties.noofpowerup [3] = 0;
		BoardProperties.noofpowerup [4] = 0;
		if (MODECONSTANTS.isPowerUpPlay) {
			
			if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) {
				objBuyGoatButton.gameObject.SetActive (true);
				objLeapTigerButton.gameObject.SetActive (false);
				enableThePowerUpButtons();
			}
			else {
				objBuyGoatButton.gameObject.SetActive (false);
				objLeapTigerButton.gameObject.SetActive (true);
				disableThePowerUpButtons ( - 1);
			}

			// The message sprite is blanked so that no text from the last match flashes if
			// isShowPowerUpmsg is set before a new sprite name.
			powerUpmsg.spriteName = "empty";
		}

		repeatMoveCount = 0;
		// Only rows 0 and 1 are cleared. Row 2 is filled from row 1 on the next recorded move, and
		// the repeat test reads rows 0 and 1.
		lastMoves[0,0]=-1;lastMoves[0,1]=-1;
		lastMoves[1,0]=-1;lastMoves[1,1]=-1;

		AIRepeatMoveCount = 0;
		AiLastMoves[0,0]=-1;AiLastMoves[0,1]=-1;
		AiLastMoves[1,0]=-1;AiLastMoves[1,1]=-1;

		yesCanRestart = 0;
		powerupsIndex = 0;

		// In two-player matches the shown coin total starts from the net value left after the bet.
		if (MODECONSTANTS.isTwoPlayerGame) {
			CONTROLLER.coinsValue = ""+MODECONSTANTS.tempYourNetCoinValue;
		}
		uiLabelCoinsInGameScreen.text = CONTROLLER.coinsValue;

		// The server registration runs as a coroutine. The match starts at once and does not wait
		// for the request to finish.
		StartCoroutine (MainMenu.instance.initTheMatchInServer ());
		GC.Collect ();
		Resources.UnloadUnusedAssets ();

		Analytics.changeScreen ("GoatsAndTiger - GameScreen");
	}

	public void restartTheGame () {
		if (GooglePlayRTMScript.isPlayWithFakePlayer) {
			MainMenu.instance.googlePlayScript.listener.OnPeersDisconnected(null);
			hideThePlayAgainOption ();
			GooglePlayRTMScript.isPlayWithFakePlayer = false;
			return;
		}

		// Stops the win sounds that GAME_OVER scheduled with Invoke, so they can't fire over the
		// new match.
		CancelInvoke ("playTheWinSound");
		CancelInvoke ("playTheWinSound2");
		SoundController.instance.stopWinSound();

		// Single-player only: a full-screen ad is shown between games when none is up and the
		// device is online.
		if (!MODECONSTANTS.isTwoPlayerGame && !FullAdBanner.instance.bannerHolderGO.activeSelf) {
			if (MainMenu.instance.isInternet ()) {
				FullAdBanner.instance.ShowMe();
			}
		}
		
		// Single-player restarts at once. Two-player restarts only once yesCanRestart reaches 3,
		// and the bet is taken again; for example, coins "500" with a bet of 100 becomes "400",
		// and the net value becomes 400.
		if (yesCanRestart == 3 || !MODECONSTANTS.isTwoPlayerGame) {
			reset ();

			if (MODECONSTANTS.isTwoPlayerGame) {
				CONTROLLER.coinsValue = ""+(long.Parse(CONTROLLER.coinsValue)-MODECONSTANTS.tempYourBetCoinValue);
				MODECONSTANTS.tempYourNetCoinValue = long.Parse(CONTROLLER.coinsValue);
			}

			startTheGame();
			
			// The board's own restart runs after startTheGame, so it sees the reset shared state.
			switch (selectedBoardIndex) {
			case 0:
				if (objTriangleMiniBoard != null) {
					objTriangleMiniBoard.restartTheGame ();
				}
				break;
			case 1:
				if (objTriangleBoard != null) {
					objTriangleBoard.restartTheGame ();
				}
				break;
			case 2:
				if (objTriangleBigBoard != null) {
					objTriangleBigBoard.restartTheGame ();
				}
				break;
			case 3:
				if (objSquareBoard != null) {
					objSquareBoard.restartTheGame ();
				}
				break;
			}
		}
		else if (yesCanRestart == 0){
			// First press in a two-player match: if the coins still cover the bet, a PM 8 request
			// is sent, the button is hidden and a wait label is shown. With too few coins only the
			// analytics event is sent.
			if (long.Parse(CONTROLLER.coinsValue) >= MODECONSTANTS.tempYourBetCoinValue) {
				yesCanRestart = 1;
				int popupIndex = 8;
				string sendString = "PM:"+popupIndex;
				GooglePlayRTMScript.sendTheData(sendString);
				hideThePlayAgainOption ();
				uiLabelPlayAgainPleaseWait.gameObject.SetActive(true);
			}
			Analytics.gua.sendEventHit ("Click", "GameOver-PlayAgain", null, -1);
		}
	}
	
	public void setThisBoardAsSelected (int boardIndex) {
		selectedBoardIndex = boardIndex;
	}
	public void setTheSinglePlayer() {
		MODECONSTANTS.isTwoPlayerGame = false;
		// Update skips all game logic while MainMenu.instance.counter is above 0 and lowers it by
		// one each frame, so this blocks input for ten frames.
		MainMenu.instance.counter = 10;
	}
	public void setTheMyTeamAsTiger () {
		MODECONSTANTS.MY_TEAM = MODECONSTANTS.TIGER;
		MODECONSTANTS.YOUR_TEAM = MODECONSTANTS.GOAT;
		MainMenu.instance.counter = 10;
		// The peer is told its own team, the opposite of the one just chosen here.
		if (MODECONSTANTS.isTwoPlayerGame) {
			string sendString = "YT:"+MODECONSTANTS.YOUR_TEAM;
			GooglePlayRTMScript.sendTheData(sendString);
		}
		// These lines rename the sprite objects. The sprite images themselves are set from MY_TEAM
		// in startTheGame.
		uiSpriteMyProfileTeam.name = "tiger";
		uiSpriteOpponentProfileTeam.name = "goat";
	}
	public void setTheMyTeamAsGoat () {
		MODECONSTANTS.MY_TEAM = MODECONSTANTS.GOAT;
		MODECONSTANTS.YOUR_TEAM = MODECONSTANTS.TIGER;
		MainMenu.instance.counter = 10;
		if (MODECONSTANTS.isTwoPlayerGame) {
			string sendString = "YT:"+MODECONSTANTS.YOUR_TEAM;
			GooglePlayRTMScript.sendTheData(sendString);
		}
		uiSpriteMyProfileTeam.name = "goat";
		uiSpriteOpponentProfileTeam.name = "tiger";
	}
	
	public void setTheTigerPathParticles () {
		// The template is switched on only for the clone: NGUITools.AddChild instantiates it under
		// the selected tiger, and the clone keeps the active state it was copied with, while the
		// template goes back to inactive.
		MainMenu.instance.objGoatsAndTiger.objParticlesTiger.SetActive(true);
		objTempParticles = NGUITools.AddChild (BoardProperties.tigers[BoardProperties.selectedTigerIndex].gameObject,MainMenu.instance.objGoatsAndTiger.objParticlesTiger);
		MainMenu.instance.objGoatsAndTiger.objParticlesTiger.SetActive(false);
	}
	public void setTheGoatPathParticles () {
		MainMenu.instance.objGoatsAndTiger.objParticlesGoat.SetActive(true);
		objTempParticles = NGUITools.AddChild(BoardProperties.goats[BoardProperties.selectedGoatIndex].gameObject,MainMenu.instance.objGoatsAndTiger.objParticlesGoat);
		MainMenu.instance.objGoatsAndTiger.objParticlesGoat.SetActive(false);
	}
	
	public void sendTheTossResultAs(bool result) {
		// The player making the toss wins when the result sent is false. The peer receives TR,
		// shows the toss page with the same value and sets isHeWonToss to it, so the two devices
		// end with opposite flags.
		MODECONSTANTS.isHeMakeToss = true;
		MODECONSTANTS.isHeWonToss = !result;
		string sendString = "TR:"+result;
		GooglePlayRTMScript.sendTheData(sendString);
	}
	
	void OnGoatTweenFinished () {
		// After a goat finishes moving, the turn passes to the tigers. A tiger-side player gets
		// live power-up buttons, and a goat-side player has all of them disabled.
		if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER) {
			enableThePowerUpButtons ();
		}
		else {
			disableThePowerUpButtons ( - 1);
		}
		goatTween();

		// Debug readout of the moves taken, whole seconds used and the win streak on this board.
		testLabel.text = "M: "+MODECONSTANTS.nooftakenmoves+" T: "+(int)MODECONSTANTS.takenTimesInSeconds+" W: "+MODECONSTANTS.takenStreakCount[selectedBoardIndex];
	}
	void goatTween () {
		switch (selectedBoardIndex) {
		case 0:
			if (objTriangleMiniBoard != null) {
				objTriangleMiniBoard.OnGoatTweenFinished();
			}
			break;
		case 1:
			if (objTriangleBoard != null) {
				objTriangleBoard.OnGoatTweenFinished();
			}
			break;
		case 2:
			if (objTriangleBigBoard != null) {
				objTriangleBigBoard.OnGoatTweenFinished();
			}
			break;
		case 3:
			if (objSquareBoard != null) {
				objSquareBoard.OnGoatTweenFinished();
			}
			break;
		}
		
		// The animation flags and the power-up message are cleared only after the board has
		// handled the finished move.
		isTigerAnim = false;
		isGoatAnim = false;
		isShowPowerUpmsg = -1;
		powerUpmsg.gameObject.SetActive(false);
	}
	
	
	void OnTigerTweenFinished () {
		// Mirror of OnGoatTweenFinished: when a tiger finishes moving, the goat side's buttons
		// come back and the tiger side's go off.
		if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) {
			enableThePowerUpButtons ();
		}
		else {
			disableThePowerUpButtons ( - 1);
		}
		tigerTween();

		testLabel.text = "M: "+MODECONSTANTS.nooftakenmoves+" T: "+(int)MODECONSTANTS.takenTimesInSeconds+" W: "+MODECONSTANTS.takenStreakCount[selectedBoardIndex];
	}
	void tigerTween () {
		switch (selectedBoardIndex) {
		case 0:
			if (objTriangleMiniBoard != null) {
				objTriangleMiniBoard.OnTigerTweenFinished();
			}
			break;
		case 1:
			if (objTriangleBoard != null) {
				objTriangleBoard.OnTigerTweenFinished();
			}
			break;
		case 2:
			if (objTriangleBigBoard != null) {
				objTriangleBigBoard.OnTigerTweenFinished();
			}
			break;
		case 3:
			if (objSquareBoard != null) {
				objSquareBoard.OnTigerTweenFinished();
			}
			break;
		}
		isShowPowerUpmsg = -1;
		isTigerAnim = false;
		isGoatAnim = false;
		powerUpmsg.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Runs the turn clock. It decides whose profile holds the turn, counts timeLeft down, blinks
	/// the label in the last 10 seconds, ends the match when the local player's time runs out, and
	/// waits or ends the match when the other side's time runs out. It also adds the player's own
	/// thinking time to MODECONSTANTS.takenTimesInSeconds.
	/// </summary>
	public void blinkTheTurnText () {
		// In single-player the clock stops while the pause, help, settings or tutorial panel is
		// open. Two-player clocks keep running.
		if (!MODECONSTANTS.isTwoPlayerGame) {
			if (objPausePanel.activeSelf ||
			    MainMenu.instance.obj_HelpPage.activeSelf ||
			    MainMenu.instance.obj_SettingsPage.activeSelf ||
			    MainMenu.instance.objTutorialPanel.activeSelf)
				return;
		}

		if (counterToTurnTimer >= 0) {
			counterToTurnTimer ++;
			timeLeft -= Time.deltaTime;
			// PLAY_MODE 2 and 3 put the turn on the goat side and 4 on the tiger side. The
			// matching profile gets the orange frame and the countdown label, and the other label
			// is hidden.
			if (MODECONSTANTS.PLAY_MODE == 2 || MODECONSTANTS.PLAY_MODE == 3) {
				if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) {
					objPlayerOrangeRoundRect.gameObject.SetActive (true);
					objOppOrangeRoundRect.gameObject.SetActive (false);
					myTimerLabel.gameObject.SetActive(true);
					myTimerLabel.text = ""+(int)timeLeft;
					opponentTimerLabel.gameObject.SetActive(false);
				}
				else {
					objPlayerOrangeRoundRect.gameObject.SetActive (false);
					objOppOrangeRoundRect.gameObject.SetActive (true);
					myTimerLabel.gameObject.SetActive(false);
					opponentTimerLabel.gameObject.SetActive(true);
					opponentTimerLabel.text = ""+(int)timeLeft;
				}
			}
			else if (MODECONSTANTS.PLAY_MODE == 4) {
				if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER) {
					objPlayerOrangeRoundRect.gameObject.SetActive (true);
					objOppOrangeRoundRect.gameObject.SetActive (false);
					myTimerLabel.gameObject.SetActive(true);
					myTimerLabel.text = ""+(int)timeLeft;
					opponentTimerLabel.gameObject.SetActive(false);
				}
				else {
					objPlayerOrangeRoundRect.gameObject.SetActive (false);
					objOppOrangeRoundRect.gameObject.SetActive (true);
					myTimerLabel.gameObject.SetActive(false);
					opponentTimerLabel.gameObject.SetActive(true);
					opponentTimerLabel.text = ""+(int)timeLeft;
				}
			}
			// The player's own turn. When timeLeft lands between 0 and 1 the player loses on time:
			// the banner is started, and PM 14 is sent and stored in sentData, to be resent until
			// the peer acknowledges it.
			if (objPlayerOrangeRoundRect.gameObject.activeSelf) {
				bufferTimerWheel.SetActive(false);
				if (timeLeft > 0) {
					if (timeLeft < 1) {
						isGameOverByTimer = true;
						isGameOverByYou = true;
						counter = 10;
						gotoGameOverBy (0);
						int popupIndex = 14;
						string sendString="PM:"+popupIndex;
						GooglePlayRTMScript.sendTheData (sendString);
						sentData = sendString;
						isWantAcknowledge = true;
						acknowledgeCounter = CONTROLLER.ackDelay;
					}
					else if (timeLeft < 10) {
						// Under 10 seconds the label blinks on a 32-frame cycle: visible for
						// counter values 0 to 15, hidden from 16 to 32, and the counter returns to
						// 0 after 32. A tick plays on every fourth frame.
						if (counterToTurnTimer < 16) {
							if (objPlayerOrangeRoundRect.gameObject.activeSelf) {
								myTimerLabel.gameObject.SetActive(true);
							}
							else {
								opponentTimerLabel.gameObject.SetActive(true);
							}
						}
						else if (counterToTurnTimer > 32) {
							counterToTurnTimer = 0;
						}
						else if (objPlayerOrangeRoundRect.gameObject.activeSelf) {
							myTimerLabel.gameObject.SetActive(false);
						}
						else {
							opponentTimerLabel.gameObject.SetActive(false);
						}
						if (counterToTurnTimer % 4 == 0 && SoundController.instance != null) {
							SoundController.instance.playButtonSnd();
						}
					}
					// In two-player matches the remaining time goes out as tM with PM 11 on every
					// 20th frame. It is sent only in the first 6 and last 5 seconds of the turn.
					if (MODECONSTANTS.isTwoPlayerGame) {
						if (timeLeft > 55 || timeLeft < 5) {
							if (counterToTurnTimer % 20 == 0) {
								string sendString = "PM:"+11+",";
								sendString += "tM:"+timeLeft;
								GooglePlayRTMScript.sendTheData (sendString);
							}
						}
					}
				}
			}
			else if (timeLeft < 1) {
				// The other side's time has run out. The value is pinned at 0 and the waiting
				// wheel appears.
				timeLeft = 0;
				if (!bufferTimerWheel.activeSelf) {
					bufferTimerWheel.SetActive(true);
				}
				// Online, the wheel stays for bufferTime seconds; after that, if a popup type is
				// set, the app-pause handler is called. Single-player means the computer side ran
				// out, and the local player wins on time.
				if (MODECONSTANTS.isTwoPlayerGame) {
					bufferTime-=Time.deltaTime;
					if (bufferTime <= 0 && GooglePlayRTMScript.popUpTypeIndex != 0) {
						MainMenu.instance.googlePlayScript.OnApplicationPause(true);
					}
				}
				else {
					isGameOverByTimer = true;
					isGameOverByYou = false;
					gotoGameOverBy (2);
				}
			}
			else if (MODECONSTANTS.isOfflineTwoplayergame && timeLeft < 10) {//offline2player
				// Offline two-player: the same 32-frame blink and tick for the side shown on the
				// opponent profile, with that label tested first.
				if (counterToTurnTimer < 16) {
					if (objOppOrangeRoundRect.gameObject.activeSelf) {
						opponentTimerLabel.gameObject.SetActive(true);
					}
					else {
						myTimerLabel.gameObject.SetActive(true);
					}
				}
				else if (counterToTurnTimer > 32) {
					counterToTurnTimer = 0;
				}
				else if (objOppOrangeRoundRect.gameObject.activeSelf) {
					opponentTimerLabel.gameObject.SetActive(false);
				}
				else {
					myTimerLabel.gameObject.SetActive(false);
				}
				if (counterToTurnTimer % 4 == 0 && SoundController.instance != null) {
					SoundController.instance.playButtonSnd();
				}
			}
			else {
				// Any turn that has not run out refills the grace period, so each expiry starts
				// with a full 10 seconds.
				bufferTime = 10;
			}
		}
		// Only the player's own turns add to takenTimesInSeconds, which feeds the fast-win
		// statistic and coin bonus.
		if (objPlayerOrangeRoundRect.gameObject.activeSelf) {
			MODECONSTANTS.takenTimesInSeconds += Time.deltaTime;
		}
	}

	public void checkRepeatMoves (int fromPosition, int toPosition) {
		// Offline two-player moves made in PLAY_MODE 4 go into the other side's history instead.
		if (MODECONSTANTS.isOfflineTwoplayergame && MODECONSTANTS.PLAY_MODE == 4) {
			checkAIRepeatMoves (fromPosition, toPosition);
			return;
		}

		// The history is kept for a goat-side player in PLAY_MODE 3, a tiger-side player in
		// PLAY_MODE 4, and, offline, a tiger-side player in PLAY_MODE 3.
		if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT && MODECONSTANTS.PLAY_MODE == 3 ||
		    (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER && MODECONSTANTS.PLAY_MODE == 4 ||
		     (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER && MODECONSTANTS.PLAY_MODE == 3 && MODECONSTANTS.isOfflineTwoplayergame))) {

			lastMoves [2,0] = lastMoves [1,0];
			lastMoves [2,1] = lastMoves [1,1];
			
			lastMoves [1,0] = lastMoves [0,0];
			lastMoves [1,1] = lastMoves [0,1];
			
			lastMoves [0,0] = fromPosition;
			lastMoves [0,1] = toPosition;
			
			// A move is a repeat when it exactly undoes the one before it. For example, 4→7 then
			// 7→4 raises the count to 1, while any other move resets it to 0. At 5 a warning popup
			// is shown.
			if (lastMoves [1,0] != -1 && lastMoves [0,0] == lastMoves [1,1] && lastMoves [1,0] == lastMoves[0,1]) {
				repeatMoveCount++;
			}
			else {
				repeatMoveCount =  0;
			}
			if (repeatMoveCount == 5) {
				MainMenu.instance.obj_PopupScript.showThePopup("warningText");
			}
		}
	}
	
	//is this move exceeds repeat moves limit return true
	//call this before moving the piece
	public bool isRepeatedMovesExceeded (int fromPosition, int toPosition, int nMoves) {
		// Predicts the repeat count the move would create without recording anything. Offline
		// two-player uses the other side's check in PLAY_MODE 4.
		if (MODECONSTANTS.isOfflineTwoplayergame && MODECONSTANTS.PLAY_MODE == 4) {
			return isAIRepeatedMovesExceeded (fromPosition, toPosition);
		}

		if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT && MODECONSTANTS.PLAY_MODE == 3 ||
		    (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER && MODECONSTANTS.PLAY_MODE == 4 ||
		     (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER && MODECONSTANTS.PLAY_MODE == 3 && MODECONSTANTS.isOfflineTwoplayergame))) {
			
			int tempRepeatMoves = repeatMoveCount;
			// Adds one only when the proposed move reverses row 0. For example, with a count of 6
			// and last move 3→8, proposing 8→3 gives 7, and the move is refused.
			if (lastMoves [0,0] != -1 && fromPosition == lastMoves[0,1] && lastMoves[0,0] == toPosition) {
				tempRepeatMoves++;
			}
			// Offline two-player refuses a move that would reach 6 if the move itself is the
			// repeat. Other matches refuse at 7. The popup appears only when nMoves is above 1,
			// which mirrors the possible-move count test in isAIRepeatedMovesExceeded.
			if (MODECONSTANTS.isOfflineTwoplayergame && tempRepeatMoves >= 6 && tempRepeatMoves>repeatMoveCount) {
				if (nMoves > 1)
					MainMenu.instance.obj_PopupScript.showThePopup("youCantSameMoveAgainText");
				return true;
			}
			else if (tempRepeatMoves >= 7) {
				if (nMoves > 1)
					MainMenu.instance.obj_PopupScript.showThePopup("youCantSameMoveAgainText");
				return true;
			}
		}
		return false;
	}

	//AI Repeat Moves
	public void checkAIRepeatMoves (int fromPosition, int toPosition) {
		// The history is kept for a single-player goat-side player in PLAY_MODE 4, for a
		// tiger-side player in PLAY_MODE 3, and, offline, for a tiger-side player in PLAY_MODE 4.
		// The other side's moves follow the same reversal rule as checkRepeatMoves.
		if (!MODECONSTANTS.isTwoPlayerGame && MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT && MODECONSTANTS.PLAY_MODE == 4 ||
		    (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER && MODECONSTANTS.PLAY_MODE == 3 ||
		     (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER && MODECONSTANTS.PLAY_MODE == 4 && MODECONSTANTS.isOfflineTwoplayergame))) {
			
			AiLastMoves [2,0] = AiLastMoves [1,0];
			AiLastMoves [2,1] = AiLastMoves [1,1];
			
			AiLastMoves [1,0] = AiLastMoves [0,0];
			AiLastMoves [1,1] = AiLastMoves [0,1];
			
			AiLastMoves [0,0] = fromPosition;
			AiLastMoves [0,1] = toPosition;
			
			if (AiLastMoves [1,0] != -1 && AiLastMoves [0,0] == AiLastMoves [1,1] && AiLastMoves [1,0] == AiLastMoves[0,1]) {
				AIRepeatMoveCount++;
			}
			else {
				AIRepeatMoveCount =  0;
			}
			// The warning at 5 repeats is shown only in offline two-player, where a person makes
			// these moves.
			if (MODECONSTANTS.isOfflineTwoplayergame && AIRepeatMoveCount == 5) {
				MainMenu.instance.obj_PopupScript.showThePopup("warningText");
			}
		}
	}
	
	//check does this move exceeds the repeat moves limit
	public bool isAIRepeatedMovesExceeded (int fromPosition, int toPosition) {
		// The limit here is 6, reached only if the move itself is a repeat. Offline, the tiger's
		// possible moves are counted on the selected board, and the popup is shown only when
		// another move exists; the move is refused either way.
		if (!MODECONSTANTS.isTwoPlayerGame && MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT && MODECONSTANTS.PLAY_MODE == 4 ||
		    (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER && MODECONSTANTS.PLAY_MODE == 3 ||
		     (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER && MODECONSTANTS.PLAY_MODE == 4 && MODECONSTANTS.isOfflineTwoplayergame))) {
			
			int tempRepeatMoves = AIRepeatMoveCount;
			if (AiLastMoves [0,0] != -1 && fromPosition == AiLastMoves[0,1] && AiLastMoves[0,0] == toPosition) {
				tempRepeatMoves++;
			}
			if (tempRepeatMoves >= 6 && tempRepeatMoves>AIRepeatMoveCount) {
				if (MODECONSTANTS.isOfflineTwoplayergame) {
					int possigleMoves = 0;
					switch (selectedBoardIndex) {
					case 0:
						possigleMoves = objTriangleMiniBoard.findNumberOfPossibleMoves(MODECONSTANTS.TIGER);
						break;
					case 1:
						possigleMoves = objTriangleBoard.findNumberOfPossibleMoves(MODECONSTANTS.TIGER);
						break;
					case 2:
						possigleMoves = objTriangleBigBoard.findNumberOfPossibleMoves(MODECONSTANTS.TIGER);
						break;
					case 3:
						possigleMoves = objSquareBoard.findNumberOfPossibleMoves(MODECONSTANTS.TIGER);
						break;
					}
					if (possigleMoves > 1)
						MainMenu.instance.obj_PopupScript.showThePopup("youCantSameMoveAgainText");
				}
				return true;
			}
		}
		return false;
	}
	
	#endregion

	#region PowerUp
	/// <summary>
	/// Disables each visible power-up button whose tag, read as an integer, differs from notIndex;
	/// -1 disables every visible one. Both the button state and its BoxCollider are switched off,
	/// so clicks stop as well as the look. Each button's tag must hold an integer.
	/// </summary>
	public void disableThePowerUpButtons (int notIndex) {
		if (objLeapTigerButton.gameObject.activeSelf && int.Parse(objLeapTigerButton.tag) != notIndex) {
			objLeapTigerButton.SetState(UIButtonColor.State.Disabled, true);
			objLeapTigerButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		if (objTimeExtnButton.gameObject.activeSelf && int.Parse(objTimeExtnButton.tag) != notIndex) {
			objTimeExtnButton.SetState(UIButtonColor.State.Disabled, true);
			objTimeExtnButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		if (objHintButton.gameObject.activeSelf && int.Parse(objHintButton.tag) != notIndex) {
			objHintButton.SetState(UIButtonColor.State.Disabled, true);
			objHintButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		if (objBuyGoatButton.gameObject.activeSelf && int.Parse(objBuyGoatButton.tag) != notIndex) {
			objBuyGoatButton.SetState(UIButtonColor.State.Disabled, true);
			objBuyGoatButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
	}
	public void enableThePowerUpButtons () {
		// The coin total is stored as a string in CONTROLLER and parsed once here for every price
		// check.
		long currentCoins = long.Parse(CONTROLLER.coinsValue);
		powerupsIndex = 0;
		if (objBuyGoatButton.gameObject.activeSelf) {
			// A button goes dead after 3 uses or when the next price, powerUpsCoinValue[slot,
			// uses], costs more than the coins held, so the price can change with each use. The
			// ">= 3" test comes first, so the price lookup never reads column 3.
			if (BoardProperties.noofpowerup[0] >= 3 || (BoardProperties.noofpowerup[0] < 3&& currentCoins<MODECONSTANTS.powerUpsCoinValue[0,BoardProperties.noofpowerup[0]])) {
				objBuyGoatButton.SetState(UIButtonColor.State.Disabled, true);
				objBuyGoatButton.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			else if (MODECONSTANTS.huntedgoats > 0 && BoardProperties.noofpowerup[0] < 3) {
				objBuyGoatButton.SetState(UIButtonColor.State.Normal, true);
				objBuyGoatButton.gameObject.GetComponent<BoxCollider>().enabled = true;
			}
			else {
				objBuyGoatButton.SetState(UIButtonColor.State.Disabled, true);
				objBuyGoatButton.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
		}
		if (objLeapTigerButton.gameObject.activeSelf) {
			if (BoardProperties.noofpowerup[1] >= 3 || (BoardProperties.noofpowerup[1] < 3&& currentCoins<MODECONSTANTS.powerUpsCoinValue[1,BoardProperties.noofpowerup[1]])) {
				objLeapTigerButton.SetState(UIButtonColor.State.Disabled, true);
				objLeapTigerButton.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			else if (currentCoins >= MODECONSTANTS.powerUpsCoinValue[1,BoardProperties.noofpowerup[1]] && BoardProperties.noofpowerup[1] < 3) {
				objLeapTigerButton.SetState(UIButtonColor.State.Normal, true);
				objLeapTigerButton.gameObject.GetComponent<BoxCollider>().enabled = true;
			}
			else {
				objLeapTigerButton.SetState(UIButtonColor.State.Disabled, true);
				objLeapTigerButton.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
		}
		if (objTimeExtnButton.gameObject.activeSelf) {
			if (BoardProperties.noofpowerup[POWERUP_TIMEEXTENSION] >= 3 || (BoardProperties.noofpowerup[POWERUP_TIMEEXTENSION] < 3&& currentCoins<MODECONSTANTS.powerUpsCoinValue[POWERUP_TIMEEXTENSION,BoardProperties.noofpowerup[POWERUP_TIMEEXTENSION]])) {
				objTimeExtnButton.SetState(UIButtonColor.State.Disabled, true);
				objTimeExtnButton.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			else if (currentCoins >= MODECONSTANTS.powerUpsCoinValue[POWERUP_TIMEEXTENSION,BoardProperties.noofpowerup[POWERUP_TIMEEXTENSION]] && BoardProperties.noofpowerup[POWERUP_TIMEEXTENSION] < 3) {
				objTimeExtnButton.SetState(UIButtonColor.State.Normal, true);
				objTimeExtnButton.gameObject.GetComponent<BoxCollider>().enabled = true;
			}
			else {
				objTimeExtnButton.SetState(UIButtonColor.State.Disabled, true);
				objTimeExtnButton.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
		}
		if (objHintButton.gameObject.activeSelf) {
			if (BoardProperties.noofpowerup[POWERUP_HINT] >= 3 || (BoardProperties.noofpowerup[POWERUP_HINT] < 3&& currentCoins<MODECONSTANTS.powerUpsCoinValue[POWERUP_HINT,BoardProperties.noofpowerup[POWERUP_HINT]])) {
				objHintButton.SetState(UIButtonColor.State.Disabled, true);
				objHintButton.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			else if ((MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT && BoardProperties.goatPlacingIndex < BoardProperties.noofgoats) ||
			    currentCoins < MODECONSTANTS.powerUpsCoinValue[POWERUP_HINT,BoardProperties.noofpowerup[POWERUP_HINT]]) {
				objHintButton.SetState(UIButtonColor.State.Disabled, true);
				objHintButton.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			else if (currentCoins >= MODECONSTANTS.powerUpsCoinValue[POWERUP_HINT,BoardProperties.noofpowerup[POWERUP_HINT]]) {
				objHintButton.SetState(UIButtonColor.State.Normal, true);
				objHintButton.gameObject.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		// The labels show the uses left; for example, one leap used gives "2".
		for (byte i = 0; i < uiLabelNoofpowerups.Length; i++) {
			if (uiLabelNoofpowerups[i]!=null) {
				uiLabelNoofpowerups[i].text = ""+(3-BoardProperties.noofpowerup[i]);
			}
		}
		// Clearing the pressed flags lets each power-up be used again on this turn. Every handler
		// below refuses while its flag is set.
		BoardProperties.isBuyGoatPressed = false;
		BoardProperties.isLeapTigerPressed = false;
		BoardProperties.isTimeExtnPressed = false;
		BoardProperties.isHintPressed = false;
		isShowPowerUpmsg = -1;
		powerUpmsg.gameObject.SetActive (false);
	}

	//buy back goats power up
	public void powerUpToBuyBackGoats () {
		// Runs only during play, with internet, and once per turn. Both the local press and the
		// opponent's use reach this method, told apart by MY_TEAM.
		if (MODECONSTANTS.GAME_MODE == GAME_PLAY && MainMenu.instance.checkTheInternet() && BoardProperties.isBuyGoatPressed == false) {
			BoardProperties.isBuyGoatPressed = true;
			isUsedBuyGoat = true;
			// All buttons are disabled first, so a second power-up can't be pressed while the
			// board handles this one.
			disableThePowerUpButtons ( - 1);

			switch (selectedBoardIndex) {
			case 0:
				if (objTriangleMiniBoard != null) {
					objTriangleMiniBoard.powerUpToBuyBackGoats ();
				}
				break;
			case 1:
				if (objTriangleBoard != null) {
					objTriangleBoard.powerUpToBuyBackGoats ();
				}
				break;
			case 2:
				if (objTriangleBigBoard != null) {
					objTriangleBigBoard.powerUpToBuyBackGoats ();
				}
				break;
			case 3:
				if (objSquareBoard != null) {
					objSquareBoard.powerUpToBuyBackGoats ();
				}
				break;
			}
			// Only the goat side tells the peer, with PM 5 and one goat.
			if (MODECONSTANTS.isTwoPlayerGame && MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) {
				string sendString="PM:"+5+",";
				sendString += "noofgoat:"+1;
				GooglePlayRTMScript.sendTheData (sendString);
			}
			// The goat player sees a placement prompt that blinks until a move finishes, and the
			// use is sent to the server and counted. A tiger-side player sees a notice for five
			// blink cycles, and nothing is counted.
			if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) {
				powerUpmsg.spriteName = "selectaSpotToPlaceGoatText";
				powerUpMsgTimer = 0;
				powerUpMsgCounter = 0;
				isShowPowerUpmsg = POWERUP_BUYGOAT;
				MainMenu.instance.submitThePowerUpUsed (isShowPowerUpmsg);
				BoardProperties.noofpowerup[isShowPowerUpmsg]++;
				uiLabelNoofpowerups[isShowPowerUpmsg].text = ""+(3-BoardProperties.noofpowerup[isShowPowerUpmsg]);
			}
			else {
				powerUpmsg.spriteName = "moreMeatText";
				powerUpMsgCounter = 0;
				isShowPowerUpmsg = POWERUP_BUYGOAT;
				powerUpMsgTimer = 5;
			}

			Analytics.gua.sendEventHit ("Click", "Powerup-BuyGoat", null, -1);
		}
	}

	// leap the tiger
	public void powerUpToLeapTheTiger () {
		// The same guards as the goat buy-back. The leap index is stored in powerupsIndex for the
		// board to read.
		if (MODECONSTANTS.GAME_MODE == GAME_PLAY && MainMenu.instance.checkTheInternet() && BoardProperties.isLeapTigerPressed == false) {
			BoardProperties.isLeapTigerPressed = true;
			isUsedTigerLeap = true;
			disableThePowerUpButtons (-1);
			powerupsIndex = MODECONSTANTS.POWERUP_TIGER_LEAP;
			// The tiger player gets a native toast and a prompt that blinks until the move
			// finishes; the use is counted, submitted and sent to the peer as PM 6. A goat-side
			// player gets a five-cycle notice only.
			if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER) {
				if (MainMenu.instance.objNative != null) {
					MainMenu.instance.objNative.Call("showTheToast", "Choose any tiger and take the leap.",0);
				}
				powerUpmsg.spriteName = "chooseTigerToLeapText";
				powerUpMsgCounter = 0;
				powerUpMsgTimer = 0;
				isShowPowerUpmsg = POWERUP_LEAPTIGER;
				MainMenu.instance.submitThePowerUpUsed (isShowPowerUpmsg);
				BoardProperties.noofpowerup[isShowPowerUpmsg]++;
				uiLabelNoofpowerups[isShowPowerUpmsg].text = ""+(3-BoardProperties.noofpowerup[isShowPowerUpmsg]);
				if (MODECONSTANTS.isTwoPlayerGame) {
					string sendString="PM:"+6;
					GooglePlayRTMScript.sendTheData (sendString);
				}

				Analytics.gua.sendEventHit ("Click", "Powerup-TigerLeap", null, -1);
			}
			else {
				powerUpmsg.spriteName = "opponentUsedTigerLeap";
				powerUpMsgCounter = 0;
				isShowPowerUpmsg = POWERUP_LEAPTIGER;
				powerUpMsgTimer = 5;
			}
		}
	}

	// time extension
	public void powerUpToTimeExtension () {
		if (MODECONSTANTS.GAME_MODE == GAME_PLAY && MainMenu.instance.checkTheInternet() && BoardProperties.isTimeExtnPressed == false) {
			// The turn frame decides the meaning. On the player's own turn the clock goes back to
			// TIME_DURATION, and the new value goes to the peer with PM 7. Otherwise only a notice
			// about the opponent's extension shows, and the local clock is not changed here.
			if (objPlayerOrangeRoundRect.gameObject.activeSelf) {
				BoardProperties.isTimeExtnPressed = true;
				timeLeft = TIME_DURATION;
				disableThePowerUpButtons (-1);
				
				if (MODECONSTANTS.isTwoPlayerGame) {
					string sendString="PM:"+7+",";
					sendString += "tValue:"+timeLeft;
					GooglePlayRTMScript.sendTheData(sendString);
				}
				if (MainMenu.instance.objNative != null) {
					MainMenu.instance.objNative.Call("showTheToast", "You just bought more time!",0);
				}
				powerUpmsg.spriteName = "timeExtendedText";
				powerUpMsgCounter = 0;
				powerUpMsgTimer = 5;
				isShowPowerUpmsg = POWERUP_TIMEEXTENSION;
				MainMenu.instance.submitThePowerUpUsed (isShowPowerUpmsg);
				BoardProperties.noofpowerup[isShowPowerUpmsg]++;
				uiLabelNoofpowerups[isShowPowerUpmsg].text = ""+(3-BoardProperties.noofpowerup[isShowPowerUpmsg]);
				Analytics.gua.sendEventHit ("Click", "Powerup-TimeExtension", null, -1);
			}
			else {
				if (MainMenu.instance.objNative != null) {
					MainMenu.instance.objNative.Call("showTheToast", "Your opponent needs more time to make a move.",2);
				}
				powerUpmsg.spriteName = "opponentExtendsTimeText";
				powerUpMsgCounter = 0;
				powerUpMsgTimer = 5;
				isShowPowerUpmsg = POWERUP_TIMEEXTENSION;
			}
		}
	}

//hint
	public void powerUpToHint () {
		// The board shows the suggested move; the use is counted for either team and the message
		// blinks until the move finishes.
		if (MODECONSTANTS.GAME_MODE == GAME_PLAY && MainMenu.instance.checkTheInternet() && BoardProperties.isHintPressed == false) {
				
		BoardProperties.isHintPressed = true;
		disableThePowerUpButtons (-1);
		switch (selectedBoardIndex) {
		case 0:
			if (objTriangleMiniBoard != null) {
				objTriangleMiniBoard.powerUpToHint();
			}
			break;
		case 1:
			if (objTriangleBoard != null) {
				objTriangleBoard.powerUpToHint();
			}
			break;
		case 2:
			if (objTriangleBigBoard != null) {
				objTriangleBigBoard.powerUpToHint();
			}
			break;
		case 3:
			if (objSquareBoard != null) {
				objSquareBoard.powerUpToHint();
			}
			break;
		}

			if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER) {
				powerUpmsg.spriteName = "logicDictatesText";
			} 
			else {
				powerUpmsg.spriteName = "logicDictatesText";
			}
			if (MainMenu.instance.objNative != null) {
				MainMenu.instance.objNative.Call("showTheToast", "Logic dictates this move!",0);
			}
			powerUpMsgCounter = 0;
			powerUpMsgTimer = 0;
			isShowPowerUpmsg = POWERUP_HINT;
			MainMenu.instance.submitThePowerUpUsed (isShowPowerUpmsg);
			BoardProperties.noofpowerup[isShowPowerUpmsg]++;
			uiLabelNoofpowerups[isShowPowerUpmsg].text = ""+(3-BoardProperties.noofpowerup[isShowPowerUpmsg]);
			Analytics.gua.sendEventHit ("Click", "Powerup-Hint", null, -1);
		}
	}

	/// <summary>
	/// Callbacks from the hint tweens, passed on unchanged to the board that started them.
	/// </summary>
	public void OnHintTigerTweenCompleted (object vals) {
		switch (selectedBoardIndex) {
		case 0:
			if (objTriangleMiniBoard != null) {
				objTriangleMiniBoard.OnHintTigerTweenCompleted(vals);
			}
			break;
		case 1:
			if (objTriangleBoard != null) {
				objTriangleBoard.OnHintTigerTweenCompleted(vals);
			}
			break;
		case 2:
			if (objTriangleBigBoard != null) {
				objTriangleBigBoard.OnHintTigerTweenCompleted(vals);
			}
			break;
		case 3:
			if (objSquareBoard != null) {
				objSquareBoard.OnHintTigerTweenCompleted(vals);
			}
			break;
		}
	}

	public void OnHintGoatTweenCompleted (object vals) {
		switch (selectedBoardIndex) {
		case 0:
			if (objTriangleMiniBoard != null) {
				objTriangleMiniBoard.OnHintGoatTweenCompleted(vals);
			}
			break;
		case 1:
			if (objTriangleBoard != null) {
				objTriangleBoard.OnHintGoatTweenCompleted(vals);
			}
			break;
		case 2:
			if (objTriangleBigBoard != null) {
				objTriangleBigBoard.OnHintGoatTweenCompleted(vals);
			}
			break;
		case 3:
			if (objSquareBoard != null) {
				objSquareBoard.OnHintGoatTweenCompleted(vals);
			}
			break;
		}
	}

	void gotoGameOver () {
		// Called 3 seconds after the banner appears. In GAME_OVER the counter reaches 0 after two
		// frames, and the result screen is built then.
		counter = 2;
		MODECONSTANTS.GAME_MODE = GAME_OVER;
	}

	/// <summary>
	/// Ends the match with a reason banner. Index 0 (own time out) and 2 (opponent's time out) use
	/// the plain banner. Indexes 1, 3 and 4 use the blocked banner and set
	/// isGameOverByRepeatedMoves. Only index 1 marks the local player at fault and sends PM 12. The
	/// banner appears 10 frames later in GAME_OVER_BY.
	/// </summary>
	public void gotoGameOverBy (byte index) {
		counter = 10;
		uiLabelGameOverByBlocked.gameObject.SetActive (false);
		uiLabelGameOverBy.gameObject.SetActive (false);
		MainMenu.instance.obj_HelpPage.SetActive (false);
		MainMenu.instance.obj_SettingsPage.SetActive (false);
		// Help, settings and pause are closed so the banner and result screen are not hidden
		// behind them.
		hideThePausePanel ();
		switch (index) {
		case 0:
			uiLabelGameOverBy.spriteName = "TimesUpText";
			Analytics.gua.sendEventHit ("Click", "GameOverByTimeout", null, -1);
			break;
		case 1:
			isGameOverByRepeatedMoves = true;
			isGameOverByYou = true;
			uiLabelGameOverByBlocked.spriteName = "YouBlockedText";
			if (MODECONSTANTS.isTwoPlayerGame) {
				string sendString = "PM:"+12;
				GooglePlayRTMScript.sendTheData (sendString);
			}
			Analytics.gua.sendEventHit ("Click", "GameOverByRepeatedMoves", null, -1);
			break;
		case 2:
			uiLabelGameOverBy.spriteName = "YourOpponentRanOutOfTimeText";
			break;
		case 3:
			isGameOverByRepeatedMoves = true;
			isGameOverByYou = false;
			uiLabelGameOverByBlocked.spriteName = "OpponentWasBlockedText";
			break;
		case 4:
			isGameOverByRepeatedMoves = true;
			isGameOverByYou = false;
			uiLabelGameOverByBlocked.spriteName = "YouBlockedAllTigesText";
			break;
		}
		MODECONSTANTS.GAME_MODE = GAME_OVER_BY;
	}

	/// <summary>
	/// Builds matchInfo.statistics as five "|"-separated flags and adds the coin bonus for each
	/// flag earned to CONTROLLER.currentGameCoinValue. The flags are: goat win with no goat lost
	/// and no buy-back, tiger win with no tiger cornered, few moves, short time, and win streak. A
	/// loss records "0|0|0|0|0".
	/// </summary>
	public void findTheStatisticsFromGamePlay(string result) {
		if (result.Equals ("1")) {
			if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT && !isUsedBuyGoat) {
				if (MODECONSTANTS.huntedgoats == 0) {
					CONTROLLER.matchInfo.statistics = "1";
					MODECONSTANTS.COINVALUE_STATISTICS_EXTRA[0] = MODECONSTANTS.COINVALUE_STATISTICS [selectedBoardIndex, 0];
					CONTROLLER.currentGameCoinValue += MODECONSTANTS.COINVALUE_STATISTICS [selectedBoardIndex, 0];
				}
				else {
					CONTROLLER.matchInfo.statistics = "0";
				}
			}
			else {
				CONTROLLER.matchInfo.statistics = "0";	
			}
			if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER) {
				if (MODECONSTANTS.nooftigersCornered == 0) {
					CONTROLLER.matchInfo.statistics += "|1";
					MODECONSTANTS.COINVALUE_STATISTICS_EXTRA[1] = MODECONSTANTS.COINVALUE_STATISTICS [selectedBoardIndex, 1];
					CONTROLLER.currentGameCoinValue += MODECONSTANTS.COINVALUE_STATISTICS [selectedBoardIndex, 1];
				}
				else {
					CONTROLLER.matchInfo.statistics += "|0";
				}
			}
			else {
				CONTROLLER.matchInfo.statistics += "|0";	
			}
			// The move bonus scales with how close the move count is to the goat count. With 15
			// goats, 12 moves gives 25 + 3×5 = 40, 18 moves gives 20, and 24 moves gives 15.
			if (MODECONSTANTS.nooftakenmoves <= MODECONSTANTS.LEAST_NOOFMOVES[selectedBoardIndex]) {
				CONTROLLER.matchInfo.statistics += "|1";
				if (MODECONSTANTS.nooftakenmoves <= BoardProperties.noofgoats) {
					MODECONSTANTS.COINVALUE_STATISTICS_EXTRA [2] = 25 + ((BoardProperties.noofgoats - MODECONSTANTS.nooftakenmoves) * 5);
				}
				else if ((MODECONSTANTS.nooftakenmoves - BoardProperties.noofgoats) <= 5) {
					MODECONSTANTS.COINVALUE_STATISTICS_EXTRA [2] = 20;
				}
				else if ((MODECONSTANTS.nooftakenmoves - BoardProperties.noofgoats) <= 10) {
					MODECONSTANTS.COINVALUE_STATISTICS_EXTRA [2] = 15;
				}
				CONTROLLER.currentGameCoinValue += MODECONSTANTS.COINVALUE_STATISTICS_EXTRA [2];
			}
			else {
				CONTROLLER.matchInfo.statistics+= "|0";	
			}
			// The time bonus uses whole seconds. For example, 45.7 s gives 25 plus 14 times
			// COINVALUE_REMAINING_SECONDS (60 − 45.7 truncates to 14), 70 s gives 20, and 90 s
			// gives 15.
			if ((int)MODECONSTANTS.takenTimesInSeconds <= MODECONSTANTS.LEAST_NOOFTIME_IN_SECONDS[selectedBoardIndex]) {
				CONTROLLER.matchInfo.statistics+= "|1";
				if ((int)MODECONSTANTS.takenTimesInSeconds < 60) {
					MODECONSTANTS.COINVALUE_STATISTICS_EXTRA [3] = 25;
					MODECONSTANTS.COINVALUE_STATISTICS_EXTRA [3] += 	(int)(60-MODECONSTANTS.takenTimesInSeconds)*MODECONSTANTS.COINVALUE_REMAINING_SECONDS;
				}
				else if ((int)MODECONSTANTS.takenTimesInSeconds < 75) {
					MODECONSTANTS.COINVALUE_STATISTICS_EXTRA [3] = 20;
				}
				else if ((int)MODECONSTANTS.takenTimesInSeconds < 100) {
					MODECONSTANTS.COINVALUE_STATISTICS_EXTRA [3] = 15;
				}
				CONTROLLER.currentGameCoinValue += MODECONSTANTS.COINVALUE_STATISTICS_EXTRA [3];
			}
			else {
				CONTROLLER.matchInfo.statistics+= "|0";	
			}
			// Reaching the streak target pays its bonus and starts the streak on this board again
			// from 0.
			if (MODECONSTANTS.takenStreakCount[selectedBoardIndex] >= MODECONSTANTS.WINNING_STREAK_COUNT) {
				MODECONSTANTS.takenStreakCount[selectedBoardIndex] = 0;
				MODECONSTANTS.COINVALUE_STATISTICS_EXTRA[4] = MODECONSTANTS.COINVALUE_STATISTICS [selectedBoardIndex, 4];
				CONTROLLER.matchInfo.statistics+= "|1";
				CONTROLLER.currentGameCoinValue += MODECONSTANTS.COINVALUE_STATISTICS [selectedBoardIndex, 4];
			}
			else {
				CONTROLLER.matchInfo.statistics+= "|0";	
			}

			if (MODECONSTANTS.isTwoPlayerGame) {
				// The caller has already emptied this grid; repositioning lays out whatever the
				// result page adds.
				resultMPAchievedGrid.repositionNow = true;
			}
			else {
				resultSPAchievedGrid.repositionNow=true;
			}
		}
		else {
			CONTROLLER.matchInfo.statistics = "0|0|0|0|0";	
		}
	}

	#endregion

	#region Fixed Update
	void Update () {
		// Game logic runs only when the main menu is hidden and its counter has expired. While an
		// ad banner is up outside the landing page, Escape just closes it, along with the pause
		// panel in single-player.
		if (!MainMenu.instance.obj_LandingPage.activeSelf && FullAdBanner.instance.bannerHolderGO.activeSelf) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				if (!MODECONSTANTS.isTwoPlayerGame && objPausePanel.activeSelf) {
					hideThePausePanel ();
				}
				FullAdBanner.instance.HideMe ();
			}
		}
		else if (!MainMenu.instance.gameObject.activeSelf && MainMenu.instance.counter <= 0) {
	
			// Escape works down a chain: popup action, new-achievement popup, tutorial skip,
			// result screen to landing page, help, settings, open pause, and finally close
			// pause-and-quit or the pause panel. The popup action is skipped when
			// GooglePlayRTMScript.popUpTypeIndex is 3.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				if (!PopupScript.isPopShown) {
					if (MainMenu.instance.obj_NewAchievement.activeSelf) {
						MainMenu.instance.hideTheNewAchievementPopup ();
					} else if (MainMenu.instance.objTutorialPanel.activeSelf) {
						MainMenu.instance.objTutorialPanel.GetComponent<TutorialScript> ().skip ();
					} else if (obj_ResultScreens.activeSelf) {
						MainMenu.instance.showTheLandingPage ();
					} else if (MainMenu.instance.obj_HelpPage.activeSelf) {
						MainMenu.instance.goBackFromHelpPage ();
					} else if (MainMenu.instance.obj_SettingsPage.activeSelf) {
						MainMenu.instance.goBackFromSettingPage ();
					} else if (!objPausePanel.activeSelf && !obj_ResultScreens.activeSelf) {
						showThePausePanel ();
					} else if (objPausePanel.activeSelf) {
						if (objPauseAndQuit.activeSelf) {
							hideThePauseAndQuit ();
						} else {
							hideThePausePanel ();
						}
					}
				} else {
					if (GooglePlayRTMScript.popUpTypeIndex != 3)
					MainMenu.instance.actionToPopup ();
				}
			}

			switch (MODECONSTANTS.GAME_MODE) {
			// Landing Page
			case SPLASH: //0
				break;
			// Menu Page
			case MAIN_MENU: //1
				break;
			// Play Page
			case GAME_PLAY: //6
					if (!isWantAcknowledge || GooglePlayRTMScript.isPlayWithFakePlayer) {
							if (!PopupScript.isPopShown) {
								switch (selectedBoardIndex) {
								case 0:
									if (objTriangleMiniBoard != null) {
										objTriangleMiniBoard.update ();
									}
									break;
								case 1:
									if (objTriangleBoard != null) {
										objTriangleBoard.update ();
									}
									break;
								case 2:
									if (objTriangleBigBoard != null) {
										objTriangleBigBoard.update ();
									}
									break;
								case 3:
									if (objSquareBoard != null) {
										objSquareBoard.update ();
									}
									break;
								}
								counter = 70;
								// Blink of the power-up message: the counter is raised first, so
								// the message shows for counts 1 to 44 and hides from 45 to 56. At
								// 56 a cycle ends, and with a timer of 5 it hides for good after
								// five cycles, about 280 frames.
								if (isShowPowerUpmsg > -1) {
									powerUpMsgCounter ++;
									if (powerUpMsgCounter < 45) {
										powerUpmsg.gameObject.SetActive (true);
									}
									else {
										powerUpmsg.gameObject.SetActive (false);
									}
									if (powerUpMsgCounter > 55) {
										powerUpMsgCounter = 0;
										if (powerUpMsgTimer > 0) {
											powerUpMsgTimer--;
											if (powerUpMsgTimer == 0) {
												powerUpmsg.gameObject.SetActive (false);
												isShowPowerUpmsg = -1;
											}
										}
									}
								}
							}
						// Random.Range on ints excludes 250, so values 1 and 2 pass and a star
						// shine starts on about 2 in 249 frames.
						if (!MainMenu.instance.animScript.animStarTextures[1].gameObject.activeSelf && UnityEngine.Random.Range(1,250) < 3) {
							MainMenu.instance.animScript.showTheStarShineAnim (1,0);
						}
					}
					else {
						// While the acknowledgement is pending, the stored message is resent every
						// ackDelay frames and the clock keeps running.
						if (acknowledgeCounter > 0) {
							acknowledgeCounter--;
							if (acknowledgeCounter == 0) {
								GooglePlayRTMScript.sendTheData(sentData);
								acknowledgeCounter = CONTROLLER.ackDelay;
							}
						}
						blinkTheTurnText ();
					}
					break;
			case GAME_OVER_BY:
				// Ten frames after gotoGameOverBy, the right banner pops in from scale 0, and the
				// result screen is scheduled 3 seconds later. Resends continue in this state, so
				// the peer still gets the final message.
				if (counter > 0) {
					counter--;
					if (counter == 0) {
						if (isGameOverByRepeatedMoves) {
							uiLabelGameOverByBlocked.gameObject.SetActive (true);
							uiLabelGameOverByBlocked.transform.localScale = new Vector3(0,0,0);
							MainMenu.instance.animScript.playTheAnimationByScale(uiLabelGameOverByBlocked.gameObject, MainMenu.instance.animScript.fromScale, MainMenu.instance.animScript.toScale, 0.5f, UITweener.Method.BounceIn, UITweener.Style.Once, 0);
						}
						else {
							uiLabelGameOverBy.gameObject.SetActive (true);
							uiLabelGameOverBy.transform.localScale = new Vector3(0,0,0);
							MainMenu.instance.animScript.playTheAnimationByScale(uiLabelGameOverBy.gameObject, MainMenu.instance.animScript.fromScale, MainMenu.instance.animScript.toScale, 0.5f, UITweener.Method.BounceIn, UITweener.Style.Once, 0);

						}
						Invoke ("gotoGameOver", 3);
					}
				}
				if (acknowledgeCounter > 0) {
					acknowledgeCounter--;
					if (acknowledgeCounter == 0) {
						GooglePlayRTMScript.sendTheData(sentData);
						acknowledgeCounter = CONTROLLER.ackDelay;
					}
				}
				bufferTimerWheel.SetActive(false);
				break;
			// OnGameOver
			case GAME_OVER: //8
					// At game over nothing is waiting for an acknowledgement any more.
					bufferTimerWheel.SetActive(false);
					sentData = string.Empty;
					isWantAcknowledge = false;

					if (GooglePlayRTMScript.isSigned && !MODECONSTANTS.isOfflineTwoplayergame) {
						// Star shine on the result screen for signed-in online players, about 3 in
						// 250 frames.
						if (!MainMenu.instance.animScript.animStarTextures[2].gameObject.activeSelf && UnityEngine.Random.Range(0,250) < 3) {
							MainMenu.instance.animScript.showTheStarShineAnim (2,0);
						}
					}
					
					// Once the result is credited, the shown totals approach the real ones by 11
					// per frame. The coin target leaves out new-achievement coins, and on the
					// single-player lose page the coin total counts down. For example, 1000 toward
					// 1030 shows 1011, 1022, then 1033, which is clamped to 1030.
					if (isAnim > 0) {
						counter ++;
						if (counter > 45) {
							if (isAnim == 1) {
								bool isAnimRunning = false;
								if (obj_SP_LosePage.activeSelf) {
										if (tempAnimCoinValue > (long)(long.Parse(CONTROLLER.coinsValue)-CONTROLLER.tempNewAchievementCoinValue)) {
											tempAnimCoinValue-=11;
											tempAnimCurrentGameCoinValue-=11;
											isAnimRunning = true;
										}
										if (tempAnimCoinValue < (long)(long.Parse(CONTROLLER.coinsValue)-CONTROLLER.tempNewAchievementCoinValue)){
											tempAnimCoinValue = (long)(long.Parse(CONTROLLER.coinsValue)-CONTROLLER.tempNewAchievementCoinValue);
											tempAnimCurrentGameCoinValue = (long)CONTROLLER.currentGameCoinValue;
											isAnimRunning = true;
											if(SoundController.instance != null)
											{
												SoundController.instance.playButtonSnd();
											}
										}
								}
								else {
									if (tempAnimCoinValue < (long)(long.Parse(CONTROLLER.coinsValue)-CONTROLLER.tempNewAchievementCoinValue)){
										tempAnimCoinValue+=11;
										tempAnimCurrentGameCoinValue+=11;
										isAnimRunning = true;
									}
									if (tempAnimCoinValue > (long)(long.Parse(CONTROLLER.coinsValue)-CONTROLLER.tempNewAchievementCoinValue)){
										tempAnimCoinValue = (long)(long.Parse(CONTROLLER.coinsValue)-CONTROLLER.tempNewAchievementCoinValue);
										tempAnimCurrentGameCoinValue = (long)CONTROLLER.currentGameCoinValue;
										isAnimRunning = true;
										if(SoundController.instance != null)
										{
											SoundController.instance.playButtonSnd();
										}
									}
								}
								if (tempAnimXpValue < (long)long.Parse(CONTROLLER.xpValue)) {
									tempAnimXpValue+=11;
									tempAnimCurrentGameXPValue+=11;
									isAnimRunning = true;
								}
								if (tempAnimXpValue > (long)long.Parse(CONTROLLER.xpValue)){
									tempAnimXpValue = (long)long.Parse(CONTROLLER.xpValue);
									tempAnimCurrentGameXPValue = (long)CONTROLLER.currentGameXpValue;
									isAnimRunning = true;
									if(SoundController.instance != null)
									{
										SoundController.instance.playButtonSnd();
									}
								}

								if (isAnimRunning) {
									if (counter % 4 == 0) {
										if(SoundController.instance != null)
										{
											SoundController.instance.playButtonSnd();
										}
									}
								}
								else {
									// When no value moved this frame, the animation stops. The
									// coin total then jumps to the full amount, including
									// achievement coins, while the labels keep refreshing each
									// frame.
									isAnim = 2;
									tempAnimCoinValue = long.Parse(CONTROLLER.coinsValue);
								}
							}
							if (MODECONSTANTS.isTwoPlayerGame) {
								uiLabelMP_TotalXp_InWonPage.text = ""+tempAnimXpValue;
								uiLabelMP_TotalCoins_InWonPage.text = ""+tempAnimCoinValue;
								uiLabelMP_TotalXp_InLosePage.text = ""+tempAnimXpValue;
								uiLabelMP_TotalCoins_InLosePage.text = ""+tempAnimCoinValue;
								uiLabelMP_CurrentGameXp_InWonPage.text = "+"+tempAnimCurrentGameXPValue+" XP";
								uiLabelMP_CurrentGameCoins_InWonPage.text = "+"+tempAnimCurrentGameCoinValue+ " Coins";
								uiLabelMP_CurrentGameXp_InLosePage.text = "+"+tempAnimCurrentGameXPValue+" XP";
								uiLabelMP_CurrentGameCoins_InLosePage.text = "+"+tempAnimCurrentGameCoinValue+ " Coins";
							}
							else {
								uiLabelSP_TotalXp_InWonPage.text = ""+tempAnimXpValue;
								uiLabelSP_TotalCoins_InWonPage.text = ""+tempAnimCoinValue;
								uiLabelSP_TotalXp_InLosePage.text = ""+tempAnimXpValue;
								uiLabelSP_TotalCoins_InLosePage.text = ""+tempAnimCoinValue;
								uiLabelSP_CurrentGameXp_InWonPage.text = "+"+tempAnimCurrentGameXPValue+" XP";
								uiLabelSP_CurrentGameCoins_InWonPage.text = "+"+tempAnimCurrentGameCoinValue+ " Coins";
								uiLabelSP_CurrentGameXp_InLosePage.text = "+"+tempAnimCurrentGameXPValue+" XP";
								uiLabelSP_CurrentGameCoins_InLosePage.text = ""+tempAnimCurrentGameCoinValue+ " Coins";
							}
						}
					}
					else if (counter > 0) {
						// Runs two frames after gotoGameOver. It resets the per-game amounts,
						// decides the result and builds the result page; isAnim later starts the
						// count-up.
						counter--;
						if (counter == 0) {
							BoardProperties.tigerSelection.SetActive(false);
							BoardProperties.goatSelection.SetActive(false);

							isAnim = 0;
							uiLabelGameOverBy.gameObject.SetActive (false);
							uiLabelGameOverByBlocked.gameObject.SetActive (false);
							// "1" means the local player won. The tests run in order: offline
							// repeat limits, own fault, timer, the opponent's repeats, tiger
							// reaching HUN_TO_WIN hunted goats, and finally the blocked-goat flag.
							// For example, a goat player is the winner when no earlier case
							// applies and the goats were not blocked.
							string popupResult="0";
							CONTROLLER.currentGameXpValue = 0;
							CONTROLLER.currentGameCoinValue = 0;
							CONTROLLER.tempNewAchievementCoinValue = 0;
							tempAnimXpValue = long.Parse(CONTROLLER.xpValue);
							tempAnimCoinValue = long.Parse(CONTROLLER.coinsValue);
							tempAnimCurrentGameXPValue = 0;
							tempAnimCurrentGameCoinValue = 0;

							// Offline, a repeat-limit ending is a win for a goat player in
							// PLAY_MODE 4 and for a tiger player in PLAY_MODE 3; any other offline
							// repeat ending stays "0".
							if (MODECONSTANTS.isOfflineTwoplayergame && isGameOverByRepeatedMoves) {
								if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT && MODECONSTANTS.PLAY_MODE == 4) {
									popupResult="1";
								}
								else if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER && MODECONSTANTS.PLAY_MODE == 3) {
									popupResult="1";
								}
							}
							else if (isGameOverByYou) {
								popupResult="0";
							}
							else if (isGameOverByTimer) {
								popupResult="1";
							}
							else if (isGameOverByRepeatedMoves) {
								popupResult="1";
							}
							else if (MODECONSTANTS.huntedgoats >= MODECONSTANTS.HUN_TO_WIN) {
								if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER) {
									popupResult="1";
								}
							}
							else if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT && !isGameOverByGoatBlocked){
								popupResult="1";
							}
							else if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER && isGameOverByGoatBlocked){
								popupResult="1";
							}
							
							MainMenu.instance.obj_GamePlay.SetActive (false);
							MainMenu.instance.obj_MenuBg.SetActive (true);
							
							MainMenu.instance.obj_HelpPage.SetActive (false);
							MainMenu.instance.obj_SettingsPage.SetActive (false);
							
							if (MainMenu.instance.objTutorialPanel.activeSelf) {
								MainMenu.instance.objTutorialPanel.GetComponent<TutorialScript>().stop();
								MainMenu.instance.objTutorialPanel.SetActive(false);
							}
							MainMenu.instance.objTutorialPanel.SetActive(false);
							obj_ResultScreens.SetActive(true);
							CONTROLLER.objCurrentPage = MainMenu.instance.obj_ResultScreens;
							obj_MP_PlayaginPopup.SetActive(false);
							uiLabelPlayAgainPleaseWait.gameObject.SetActive (false);
							// The result screen slides in from one screen width to the right over
							// 0.3 s. One second later its stored home position is set again.
							MainMenu.instance.animScript.playTheAnimationByPosition(obj_ResultScreens, new Vector3(obj_ResultScreens.transform.localPosition.x+Screen.width,obj_ResultScreens.transform.localPosition.y,obj_ResultScreens.transform.localPosition.z), obj_ResultScreens.transform.localPosition, 0.3f, UITweener.Method.EaseIn, UITweener.Style.Once, 0);
							Invoke("resetTheResultScreenAnim", 1);
							
							obj_MP_WonPage.SetActive(false);
							obj_MP_LosePage.SetActive(false);
							obj_SP_WonPage.SetActive(false);
							obj_SP_LosePage.SetActive(false);
							obj_SP_NotSigned_WonPage.SetActive(false);
							obj_SP_NotSigned_LosePage.SetActive(false);

							// Offline two-player always uses the not-signed won page, and its
							// picture is the winning side's animal: the player's own team on "1",
							// the other team otherwise.
							if (MODECONSTANTS.isOfflineTwoplayergame) {
								obj_SP_NotSigned_WonPage.SetActive(true);
								uiTextureNotSignedSPGoatOrTiger.mainTexture = null;
								if (popupResult.Equals("1")) {
									if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) {
										uiTextureNotSignedSPGoatOrTiger.mainTexture = Resources.Load ("GamePlay/resultGoat") as Texture2D;
									}
									else {
										uiTextureNotSignedSPGoatOrTiger.mainTexture = Resources.Load ("GamePlay/resultTiger") as Texture2D;
									}
								}
								else {
									if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) {
										uiTextureNotSignedSPGoatOrTiger.mainTexture = Resources.Load ("GamePlay/resultTiger") as Texture2D;
									}
									else {
										uiTextureNotSignedSPGoatOrTiger.mainTexture = Resources.Load ("GamePlay/resultGoat") as Texture2D;
									}
								}
								uiLabelSP_NotSigned_Won.transform.localScale = MainMenu.instance.animScript.fromScale;
								MainMenu.instance.animScript.playTheAnimationByScale(uiLabelSP_NotSigned_Won.gameObject, MainMenu.instance.animScript.fromScale, MainMenu.instance.animScript.toScale, 0.5f, UITweener.Method.BounceIn, UITweener.Style.Once, 0.3f);
							}
							else if (!GooglePlayRTMScript.isSigned && !MODECONSTANTS.isTwoPlayerGame) {
								if (popupResult.Equals("1")) {
									MODECONSTANTS.takenStreakCount[selectedBoardIndex]++;
									obj_SP_NotSigned_WonPage.SetActive(true);
									uiTextureNotSignedSPGoatOrTiger.mainTexture = null;
									if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) {
										uiTextureNotSignedSPGoatOrTiger.mainTexture = Resources.Load ("GamePlay/resultGoat") as Texture2D;
									}
									else {
										uiTextureNotSignedSPGoatOrTiger.mainTexture = Resources.Load ("GamePlay/resultTiger") as Texture2D;
									}
									uiLabelSP_NotSigned_Won.transform.localScale = MainMenu.instance.animScript.fromScale;
									MainMenu.instance.animScript.playTheAnimationByScale(uiLabelSP_NotSigned_Won.gameObject, MainMenu.instance.animScript.fromScale, MainMenu.instance.animScript.toScale, 0.5f, UITweener.Method.BounceIn, UITweener.Style.Once, 0.3f);
								}
								else {
									obj_SP_NotSigned_LosePage.SetActive(true);
									uiLabelSP_NotSigned_Lose.transform.localScale = MainMenu.instance.animScript.fromScale;
									MainMenu.instance.animScript.playTheAnimationByScale(uiLabelSP_NotSigned_Lose.gameObject, MainMenu.instance.animScript.fromScale, MainMenu.instance.animScript.toScale, 0.5f, UITweener.Method.BounceIn, UITweener.Style.Once, 0.3f);
								}
							}
							else {
								// The signed-in or online path: XP is worked out first, then each
								// branch sets the coin prize before the statistics bonuses are
								// added.
								CONTROLLER.currentGameXpValue = calculateTheXpValue(popupResult);
								
								if (popupResult.Equals("1")) {
									CONTROLLER.currentGameCoinValue = 0;
									MODECONSTANTS.takenStreakCount[selectedBoardIndex]++;
									if (MODECONSTANTS.isTwoPlayerGame) {
										// A two-player win pays both bets; for example, 100 each
										// credits 200.
										CONTROLLER.currentGameCoinValue += MODECONSTANTS.tempYourBetCoinValue+MODECONSTANTS.tempOppBetCoinValue;
										obj_MP_WonPage.SetActive(true);
										uiLabelMP_Won.transform.localScale = MainMenu.instance.animScript.fromScale;
										uiLabelMP_Won.transform.localPosition = positionLabelMP_Won;
										uiTextureMPGoatOrTiger.mainTexture = null;
										if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) {
											uiTextureMPGoatOrTiger.mainTexture = Resources.Load ("GamePlay/resultGoat") as Texture2D;
										}
										else {
											uiTextureMPGoatOrTiger.mainTexture = Resources.Load ("GamePlay/resultTiger") as Texture2D;
										}
										okButtonInMPWonPage.SetActive(true);
										uiPlayAgainLabelInMPWonPage.SetActive(true);
										// These labels show the animation values, which are 0 at
										// this point, and fade in. The count-up fills them later.
										uiLabelMP_CurrentGameXp_InWonPage.text = "+"+tempAnimCurrentGameXPValue+" XP";
										uiLabelMP_CurrentGameCoins_InWonPage.text = "+"+tempAnimCurrentGameCoinValue+ " Coins";
										uiLabelMP_CurrentGameXp_InWonPage.alpha = 0;
										uiLabelMP_CurrentGameCoins_InWonPage.alpha = 0;
										MainMenu.instance.animScript.playTheAnimationByAlpha(uiLabelMP_CurrentGameXp_InWonPage.gameObject, 0, 1, 1, UITweener.Method.EaseIn, UITweener.Style.Once, 0.2f);
										MainMenu.instance.animScript.playTheAnimationByAlpha(uiLabelMP_CurrentGameCoins_InWonPage.gameObject, 0, 1, 1, UITweener.Method.EaseIn, UITweener.Style.Once, 0.2f);
									}
									else {
										// Single-player prizes are fixed per board, for a win here
										// and for a loss below.
										CONTROLLER.currentGameCoinValue = MODECONSTANTS.COINVALUE_SP_GAMEPLAY_WON[selectedBoardIndex];
										obj_SP_WonPage.SetActive(true);
										uiLabelSP_Won.transform.localScale = new Vector3(0,0,0);
										uiLabelSP_Won.transform.localPosition = positionLabelSP_Won;
										uiTextureSPGoatOrTiger.mainTexture = null;
										if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) {
											uiTextureSPGoatOrTiger.mainTexture = Resources.Load ("GamePlay/resultGoat") as Texture2D;
										}
										else {
											uiTextureSPGoatOrTiger.mainTexture = Resources.Load ("GamePlay/resultTiger") as Texture2D;
										}

										uiLabelSP_CurrentGameXp_InWonPage.text = "+"+tempAnimCurrentGameXPValue+" XP";
										uiLabelSP_CurrentGameCoins_InWonPage.text = "+"+tempAnimCurrentGameCoinValue+ " Coins";
										uiLabelSP_CurrentGameXp_InWonPage.alpha = 0;
										uiLabelSP_CurrentGameCoins_InWonPage.alpha = 0;
										MainMenu.instance.animScript.playTheAnimationByAlpha(uiLabelSP_CurrentGameXp_InWonPage.gameObject, 0, 1, 1.2f, UITweener.Method.EaseIn, UITweener.Style.Once, 0.2f);
										MainMenu.instance.animScript.playTheAnimationByAlpha(uiLabelSP_CurrentGameCoins_InWonPage.gameObject, 0, 1, 1.2f, UITweener.Method.EaseIn, UITweener.Style.Once, 0.2f);
									}
								}
								else {
									// A loss clears the win streak on this board.
									CONTROLLER.currentGameCoinValue = 0;
									MODECONSTANTS.takenStreakCount[selectedBoardIndex] = 0;
									if (MODECONSTANTS.isTwoPlayerGame) {
										obj_MP_LosePage.SetActive(true);
										uiLabelMP_Lose.transform.localScale = new Vector3(0,0,0);
										MainMenu.instance.animScript.playTheAnimationByScale(uiLabelMP_Lose.gameObject, new Vector3(0,0,0), new Vector3(1,1,1), 0.5f, UITweener.Method.BounceIn, UITweener.Style.Once, 0.3f);
										okButtonInMPLosePage.SetActive(true);
										uiPlayAgainLabelInMPLosePage.SetActive(true);
										uiLabelMP_CurrentGameXp_InLosePage.text = "+"+tempAnimCurrentGameXPValue+" XP";
										uiLabelMP_CurrentGameCoins_InLosePage.text = "+"+tempAnimCurrentGameCoinValue+ " Coins";
										uiLabelMP_CurrentGameXp_InLosePage.alpha = 0;
										uiLabelMP_CurrentGameCoins_InLosePage.alpha = 0;
										MainMenu.instance.animScript.playTheAnimationByAlpha(uiLabelMP_CurrentGameXp_InLosePage.gameObject, 0, 1, 1.5f, UITweener.Method.EaseIn, UITweener.Style.Once, 0.3f);
										MainMenu.instance.animScript.playTheAnimationByAlpha(uiLabelMP_CurrentGameCoins_InLosePage.gameObject, 0, 1, 1.5f, UITweener.Method.EaseIn, UITweener.Style.Once, 0.3f);
									}
									else {
										CONTROLLER.currentGameCoinValue = MODECONSTANTS.COINVALUE_SP_GAMEPLAY_LOSE[selectedBoardIndex];
										obj_SP_LosePage.SetActive(true);
										uiLabelSP_Lose.transform.localScale = new Vector3(0,0,0);
										MainMenu.instance.animScript.playTheAnimationByScale(uiLabelSP_Lose.gameObject, new Vector3(0,0,0), new Vector3(1,1,1), 0.5f, UITweener.Method.BounceIn, UITweener.Style.Once, 0.3f);
										uiLabelSP_CurrentGameXp_InLosePage.text = "+"+tempAnimCurrentGameXPValue+" XP";
										uiLabelSP_CurrentGameCoins_InLosePage.text = "-"+tempAnimCurrentGameCoinValue+ " Coins";
										uiLabelSP_CurrentGameXp_InLosePage.alpha = 0;
										uiLabelSP_CurrentGameCoins_InLosePage.alpha = 0;
										MainMenu.instance.animScript.playTheAnimationByAlpha(uiLabelSP_CurrentGameXp_InLosePage.gameObject, 0, 1, 1.5f, UITweener.Method.EaseIn, UITweener.Style.Once, 0.3f);
										MainMenu.instance.animScript.playTheAnimationByAlpha(uiLabelSP_CurrentGameCoins_InLosePage.gameObject, 0, 1, 1.5f, UITweener.Method.EaseIn, UITweener.Style.Once, 0.3f);
									}
								}
								
								hideThePausePanel ();
								
								if (CONTROLLER.matchInfo == null) {
									CONTROLLER.matchInfo = new MatchInfo();
								}
								CONTROLLER.matchInfo.opponentid = 1+"";
								CONTROLLER.matchInfo.result = popupResult;
								CONTROLLER.matchInfo.board = (selectedBoardIndex+1) + "";
								CONTROLLER.matchInfo.face = (MODECONSTANTS.MY_TEAM) + "";
								if (MODECONSTANTS.isTwoPlayerGame) {
									// The child count is taken once, and the first child is
									// destroyed each pass. DestroyImmediate removes it at once, so
									// GetChild(0) then returns the next child.
									for (int i = resultMPAchievedGrid.GetChildList().Count,j = 0; j < i; j++) {
										DestroyImmediate(resultMPAchievedGrid.GetChild (0).gameObject);
									}
								}
								else {
									for (int i = resultSPAchievedGrid.GetChildList().Count,j = 0; j < i; j++) {
										DestroyImmediate(resultSPAchievedGrid.GetChild (0).gameObject);
									}
								}
								// Must run before the totals are committed, because it adds the
								// statistics bonuses to currentGameCoinValue.
								findTheStatisticsFromGamePlay(popupResult);
								if (popupResult.Equals ("1")) {
									// A win with no statistic earned has an empty grid, so the won
									// label is shown 107 units below its stored position.
									if (CONTROLLER.matchInfo.statistics.IndexOf("1") == -1) {
										if (MODECONSTANTS.isTwoPlayerGame) {
											uiLabelMP_Won.transform.localPosition = new Vector3(positionLabelMP_Won.x,positionLabelMP_Won.y-107,positionLabelMP_Won.z);
											MainMenu.instance.animScript.playTheAnimationByScale(uiLabelMP_Won.gameObject, new Vector3(0,0,0), new Vector3(1,1,1), 0.5f, UITweener.Method.BounceIn, UITweener.Style.Once, 0.3f);
										}
										else {
											uiLabelSP_Won.transform.localPosition = new Vector3(positionLabelSP_Won.x,positionLabelSP_Won.y-107,positionLabelSP_Won.z);
											MainMenu.instance.animScript.playTheAnimationByScale(uiLabelSP_Won.gameObject, new Vector3(0,0,0), new Vector3(1,1,1), 0.5f, UITweener.Method.BounceIn, UITweener.Style.Once, 0.3f);
										}
									}
									else {
										if (MODECONSTANTS.isTwoPlayerGame) {
											MainMenu.instance.animScript.playTheAnimationByScale(uiLabelMP_Won.gameObject, new Vector3(0,0,0), new Vector3(1,1,1), 0.5f, UITweener.Method.BounceIn, UITweener.Style.Once, 0.3f);
										}
										else {
											MainMenu.instance.animScript.playTheAnimationByScale(uiLabelSP_Won.gameObject, new Vector3(0,0,0), new Vector3(1,1,1), 0.5f, UITweener.Method.BounceIn, UITweener.Style.Once, 0.3f);
										}
									}
								}
								
								// Totals are kept as strings in CONTROLLER and re-formatted after
								// adding this game's amounts.
								CONTROLLER.xpValue = ""+((long)long.Parse(CONTROLLER.xpValue)+CONTROLLER.currentGameXpValue);
								CONTROLLER.coinsValue = ""+((long)long.Parse(CONTROLLER.coinsValue)+CONTROLLER.currentGameCoinValue);

								if (MODECONSTANTS.isTwoPlayerGame) {
									uiLabelMP_CurrentGameXp_InWonPage.text = "+"+tempAnimCurrentGameXPValue+" XP";
									uiLabelMP_CurrentGameCoins_InWonPage.text = "+"+tempAnimCurrentGameCoinValue+ " Coins";
									uiLabelMP_CurrentGameXp_InLosePage.text = "+"+tempAnimCurrentGameXPValue+" XP";
									uiLabelMP_CurrentGameCoins_InLosePage.text = "+"+tempAnimCurrentGameCoinValue+ " Coins";
									
									uiLabelMP_TotalXp_InWonPage.text = ""+tempAnimXpValue;
									uiLabelMP_TotalCoins_InWonPage.text = ""+tempAnimCoinValue;
									uiLabelMP_TotalXp_InLosePage.text = ""+tempAnimXpValue;
									uiLabelMP_TotalCoins_InLosePage.text = ""+tempAnimCoinValue;
								}
								else {
									uiLabelSP_CurrentGameXp_InWonPage.text = "+"+tempAnimCurrentGameXPValue+" XP";
									uiLabelSP_CurrentGameCoins_InWonPage.text = "+"+tempAnimCurrentGameCoinValue+ " Coins";
									uiLabelSP_CurrentGameXp_InLosePage.text = "+"+tempAnimCurrentGameXPValue+" XP";
									uiLabelSP_CurrentGameCoins_InLosePage.text = "-"+tempAnimCurrentGameCoinValue+ " Coins";
									
									uiLabelSP_TotalXp_InWonPage.text = ""+tempAnimXpValue;
									uiLabelSP_TotalCoins_InWonPage.text = ""+tempAnimCoinValue;
									uiLabelSP_TotalXp_InLosePage.text = ""+tempAnimXpValue;
									uiLabelSP_TotalCoins_InLosePage.text = ""+tempAnimCoinValue;
								}
								
								// When the coins can no longer cover the same bet, restarting is
								// blocked and the room is left.
								if (long.Parse(CONTROLLER.coinsValue) < MODECONSTANTS.tempYourBetCoinValue) {
									MainMenu.instance.objGoatsAndTiger.yesCanRestart = -1;
									GooglePlayRTMScript.leaveTheRoom ();
								}
								
								switch (selectedBoardIndex) {
								case 0:
									CONTROLLER.board1XPValue+=CONTROLLER.currentGameXpValue;
									break;
								case 1:
									CONTROLLER.board2XPValue+=CONTROLLER.currentGameXpValue;
									break;
								case 2:
									CONTROLLER.board3XPValue+=CONTROLLER.currentGameXpValue;
									break;
								case 3:
									CONTROLLER.board4XPValue+=CONTROLLER.currentGameXpValue;
									break;
								}

								// Starts the count-up. The counter is 0 here, so the totals begin
								// moving after 46 frames.
								isAnim = 1;
								if (long.Parse(CONTROLLER.coinsValue) <= MainMenu.instance.lastRaisedBetValue) {
									hideThePlayAgainOption ();
								}
								StartCoroutine(MainMenu.instance.submitTheMatchResultInServer());
							}
							// Wins and every offline match get the win analytics, the two delayed
							// win sounds (later for signed-in online play, after the longer result
							// setup) and the delayed play-again controls.
							if (popupResult.Equals("1") || MODECONSTANTS.isOfflineTwoplayergame) {
								if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) {
									Analytics.gua.sendEventHit ("Click", "Board "+(selectedBoardIndex+1)+" - Win As Goat", null, -1);
								}
								else {
									Analytics.gua.sendEventHit ("Click", "Board "+(selectedBoardIndex+1)+" - Win As Tiger", null, -1);
								}
								if (GooglePlayRTMScript.isSigned && !MODECONSTANTS.isOfflineTwoplayergame) {
									Invoke ("playTheWinSound", 3f);
									Invoke ("playTheWinSound2", 5f);
								} else {
									Invoke ("playTheWinSound", 1f);
									Invoke ("playTheWinSound2", 3f);
								}
								StartCoroutine(showPlayAgainInDelay());
							}
							else {
								if(SoundController.instance != null)
								{
									SoundController.instance.PlaySound(7);
								}
							}
						}
					}
					break;
			}
		}
		else if (MainMenu.instance.counter > 0) {
			MainMenu.instance.counter--;
		}
	}
	public void resetTheResultScreenAnim () {
		// Undoes the slide-in tween's end position, so the next game over starts from the same
		// place.
		obj_ResultScreens.transform.localPosition = resultScreenPos;
	}

	/// <summary>
	/// Hides the play-again pair on the active won page for 6 seconds if it was showing, then shows
	/// it again. In a two-player match the pair stays hidden if popUpTypeIndex is 0 by then.
	/// </summary>
	IEnumerator showPlayAgainInDelay () {
		GameObject playAgainLabel = null;
		GameObject okButton = null;
		bool canShowAgain = false;
		if (obj_MP_WonPage.activeSelf) {
			playAgainLabel = okButtonInMPWonPage;
			okButton = uiPlayAgainLabelInMPWonPage;
		}
		else if (obj_SP_WonPage.activeSelf) {
			playAgainLabel = obj_SP_WonPage.transform.FindChild ("playAgainText_Sprite").gameObject;
			okButton = obj_SP_WonPage.transform.FindChild ("Ok_Button").gameObject;
		}
		else if (obj_SP_NotSigned_WonPage.activeSelf) {
			playAgainLabel = obj_SP_NotSigned_WonPage.transform.FindChild ("playAgainText_Sprite").gameObject;
			okButton = obj_SP_NotSigned_WonPage.transform.FindChild ("Ok_Button").gameObject;
		}
		if (playAgainLabel.activeSelf) {
			canShowAgain = true;
			playAgainLabel.SetActive (false);
			okButton.SetActive (false);
		}
		yield return new WaitForSeconds (6f);
		if (canShowAgain) {
			if (MODECONSTANTS.isTwoPlayerGame && GooglePlayRTMScript.popUpTypeIndex == 0) {
				yield break;
			}
			playAgainLabel.SetActive (true);
			okButton.SetActive (true);
		}
	}
	
	/// <summary>
	/// XP for the match. A win gets the board's base XP plus 3 when goats were still being placed,
	/// or, without a buy-back, +2 for at most 10 moves beyond the goat count or +1 for at most 20.
	/// A loss gets 2 after at least 40 extra moves or 1 after 20. For example, 15 goats and 28
	/// moves is 13 extra: +1 on a win, 0 on a loss.
	/// </summary>
	public int calculateTheXpValue (string result) {
		int xpValue = 0;
		if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT || MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER) {
			if (result.Equals("1")) {
				xpValue += MODECONSTANTS.XPVALUE_GAMEPLAY_WON[selectedBoardIndex];
				if (BoardProperties.goatPlacingIndex < BoardProperties.noofgoats) {
					xpValue += 3;
				}
				else {
					if (!isUsedBuyGoat) {
							if ((MODECONSTANTS.nooftakenmoves - BoardProperties.noofgoats) <= 10) {
									xpValue += 2;
							}
							else if ((MODECONSTANTS.nooftakenmoves - BoardProperties.noofgoats) <= 20) {
									xpValue += 1;
							}
					}
				}
			}
			else {
				if (BoardProperties.goatPlacingIndex < BoardProperties.noofgoats) {
					xpValue = 0;
				}
				else {
					if (!isUsedBuyGoat) {
							if ((MODECONSTANTS.nooftakenmoves - BoardProperties.noofgoats) >= 40) {
									xpValue = 2;
							}
							else if ((MODECONSTANTS.nooftakenmoves - BoardProperties.noofgoats) >= 20) {
									xpValue = 1;
							}
					}
				}
			}
		}
		return xpValue;
	}

	public void playTheWinSound () {
		// Plays only if the result screen is still open, so leaving early skips the fireworks and
		// sound.
		if (MainMenu.instance.obj_ResultScreens.activeSelf) {
			winningFireWorkAnimScript.showWinningAnimation ();
			if(SoundController.instance != null)
			{
				SoundController.instance.PlaySound(6);
			}
		}
	}
	public void playTheWinSound2 () {
		if (MainMenu.instance.obj_ResultScreens.activeSelf) {
			if(SoundController.instance != null)
			{
				SoundController.instance.PlaySound(9);
			}
		}
	}
	#endregion

	#region Sending & Receiving Network Data

	/// <summary>
	/// While the main menu is up, handles lobby data: opponent picture and name, bets, team choice
	/// and toss result. During a match, PM 13 ends the wait for an acknowledgement, and everything
	/// else goes to the selected board.
	/// </summary>
	public void receiveTheData (Dictionary<string, string> data) {
		if (MainMenu.instance.gameObject.activeSelf) {
			if (data.ContainsKey ("URL")) {
				// The opponent picture is fetched only once, while no URL is stored yet. The name
				// is read only in a message that also carries a URL.
				if (CONTROLLER.opponentImageUrl == null) {
					CONTROLLER.opponentImageUrl = data ["URL"];
					if (CONTROLLER.opponentImageUrl != null) {
						MainMenu.instance.LoadOpponentImage (CONTROLLER.opponentImageUrl);
					}
				}
				if (data.ContainsKey ("NAME")) {
					CONTROLLER.opponentName = data ["NAME"];
					MainMenu.instance.oppNameInConnection.text = CONTROLLER.opponentName;
				}
			}
			// A single message is treated as either a bet value or a bet completion, not both.
			if (data.ContainsKey ("BET_VALUE")) {
				MODECONSTANTS.tempOppBetCoinValue = long.Parse (data ["BET_VALUE"]);
				MainMenu.instance.uiLabelOppBetValue.text = ""+MODECONSTANTS.tempOppBetCoinValue;
			} 
			else if (data.ContainsKey ("BET_COMPLETED")) {
				MainMenu.instance.completeTheOppBet ();
			}
			// The toss loser takes YT as its own team. For example, the winner picks tiger, sends
			// YT as the goat value, and this side becomes goat.
			if (!MODECONSTANTS.isHeWonToss && data.ContainsKey ("YT")) {
				if (int.Parse (data ["YT"]) == MODECONSTANTS.GOAT) {
					MODECONSTANTS.MY_TEAM = MODECONSTANTS.GOAT;
					MODECONSTANTS.YOUR_TEAM = MODECONSTANTS.TIGER;

					MainMenu.instance.showTheGoatInTossLosePage ();
				} else {
					MODECONSTANTS.MY_TEAM = MODECONSTANTS.TIGER;
					MODECONSTANTS.YOUR_TEAM = MODECONSTANTS.GOAT;

					MainMenu.instance.showTheTigerInTossLosePage ();
				}
				MainMenu.instance.counter = 10;
				if (data.ContainsKey ("ST") && int.Parse (data ["ST"]) > -1) {
					startTheGame ();
				}
				if(SoundController.instance != null)
				{
					SoundController.instance.playButtonSnd();
				}
			}
			if (!MODECONSTANTS.isHeMakeToss && data.ContainsKey ("TR")) {
				if (bool.Parse (data ["TR"])) {
					MainMenu.instance.showTheTossPage (true);
					MODECONSTANTS.isHeWonToss = true;
				} else {
					MainMenu.instance.showTheTossPage (false);
					MODECONSTANTS.isHeWonToss = false;
				}
			}
		}
		else {
			int popupIndex = 0;
			if (data.ContainsKey ("PM")) {
				popupIndex = int.Parse (data ["PM"]);
				// PM 13 only clears the pending acknowledgement and is not passed to the board.
				if (popupIndex == 13) {
					isWantAcknowledge = false;
					return;
				}
			} 
			switch (selectedBoardIndex) {
			case 0:
				objTriangleMiniBoard.receiveTheData(data);
				break;
			case 1:
				objTriangleBoard.receiveTheData(data);
				break;
			case 2:
				objTriangleBigBoard.receiveTheData(data);
				break;
			case 3:
				objSquareBoard.receiveTheData(data);
				break;
			}
		}
	}

	

	public void hideThePlayAgainOption () {
		// The multiplayer won page's controls are hidden when it is open; otherwise the lose
		// page's controls are hidden.
		if (obj_MP_WonPage.activeSelf) {
			okButtonInMPWonPage.SetActive(false);
			uiPlayAgainLabelInMPWonPage.SetActive(false);
		}
		else {
			okButtonInMPLosePage.SetActive(false);
			uiPlayAgainLabelInMPLosePage.SetActive(false);
		}
	}
	#endregion

	#region Chat Methods
	public void showThePausePanel () {
		// In single-player the pause panel does not open during the computer's turn. In PLAY_MODE
		// 4 a goat player is refused, and in other modes a tiger player is refused.
		if (MODECONSTANTS.GAME_MODE == GAME_PLAY && 
		    !MODECONSTANTS.isTwoPlayerGame &&
		    !MODECONSTANTS.isOfflineTwoplayergame) {

			if (MODECONSTANTS.PLAY_MODE == 4) {
				if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) {
					return;
				}
			}
			else {
				if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER) {
					return;
				}
			}
		}
		puseNow ();
	}

	public void puseNow () {
		// Opens only during an unfinished match and only if the panel is closed; the analytics
		// event below is sent either way.
		if (MODECONSTANTS.GAME_MODE != GAME_OVER && !isGameOverByTimer && !isGameOverByRepeatedMoves && !objPausePanel.activeSelf) {
			objChatPanel.SetActive(false);
			objChatIncomeMsgPanel.SetActive(false);
			objPauseAndQuit.SetActive(false);
			objPauseMode.SetActive(true);
			
			objPausePanel.SetActive(true);
			objPausePanel.transform.localScale = MainMenu.instance.animScript.fromScale;
			MainMenu.instance.animScript.playTheAnimationByScale(objPausePanel, MainMenu.instance.animScript.fromScale, MainMenu.instance.animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
			objParticlesTiger.SetActive(false);
			objParticlesGoat.SetActive(false);
		}
		Analytics.gua.sendEventHit ("Click", "Pause", null, -1);
	}
	public void showThePauseAndQuit () {
		objPauseAndQuit.SetActive(true);
		objPauseMode.SetActive(false);
	}
	public void hideThePauseAndQuit () {
		objPauseAndQuit.SetActive(false);
		objPauseMode.SetActive(true);
		if (SoundController.instance != null) {
			SoundController.instance.playButtonSnd();
		}
	}
	public void hideThePausePanel () {
		// The click sound plays only when a panel was actually open.
		if (objPausePanel.activeSelf && SoundController.instance != null) {
			SoundController.instance.playButtonSnd();
		}
		objPausePanel.SetActive(false);
	}

	public void showHelpFromPausePanel () {
		objPausePanel.SetActive(false);
		MainMenu.instance.showTheHelpPage();
		if(SoundController.instance != null)
		{
			SoundController.instance.playButtonSnd();
		}
		Analytics.gua.sendEventHit ("Click", "PauseScreen-Help", null, -1);
	}
	public void showTheSettingsFromPausePanel () {
		objPausePanel.SetActive(false);
		MainMenu.instance.showTheSettingsPage();
		if(SoundController.instance != null)
		{
			SoundController.instance.playButtonSnd();
		}
		Analytics.gua.sendEventHit ("Click", "PauseScreen-Settings", null, -1);
	}

	public void showTheHomeFromPausePanel () {
		objPausePanel.SetActive(false);
		objPauseAndQuit.SetActive(false);
		objPauseMode.SetActive(false);
		objChatPanel.SetActive(false);
		objChatIncomeMsgPanel.SetActive(false);

		// Board pieces are restored before leaving, so the next match starts with every piece
		// visible.
		reset ();

		if (GooglePlayRTMScript.isPlayWithFakePlayer) {
			MainMenu.instance.googlePlayScript.OnApplicationPause(true);
			GooglePlayRTMScript.isPlayWithFakePlayer = false;
		}

		MainMenu.instance.showTheLandingPage();
		Analytics.gua.sendEventHit ("Click", "PauseScreen-Home", null, -1);
	}

	/// <summary>
	/// Makes every goat, spot and tiger visible again, with goats fully opaque and white, and turns
	/// the selection markers back on. Nothing happens if the goat array was never built.
	/// </summary>
	public void reset () {
		MainMenu.instance.animScript.reset();
		if (BoardProperties.goats != null) {
				for (byte i = 0; i < MODECONSTANTS.MAX_GOATS; i++) {
					if (BoardProperties.goats[i] != null) {
						BoardProperties.goats[i].SetActive(true);
						BoardProperties.goats[i].GetComponent<UISprite>().alpha = 1;
						BoardProperties.goats[i].GetComponent<UISprite>().color = BoardProperties.colorWhite;
					}
				}
			for (byte i = 0; i < MODECONSTANTS.MAX_SPOTS; i++) {
					if (BoardProperties.spotObjects[i] !=null) {
						BoardProperties.spotObjects[i].SetActive(true);
					}
				}
			for (byte i = 0; i < MODECONSTANTS.MAX_TIGERS; i++) {
					if (BoardProperties.tigers[i] !=null) {
						BoardProperties.tigers[i].SetActive(true);
					}
				}
			BoardProperties.goatSelection.SetActive (true);
			BoardProperties.tigerSelection.SetActive (true);
		}
	}
	public void showTheChatPanel () {
		// Toggles the chat list. On opening, the list is rebuilt from the team's predefined
		// message indexes, and each item's tag holds its index into MODECONSTANTS.msgString.
		if (!objPausePanel.activeSelf) {
			if (objChatPanel.activeSelf) {
				hideTheChatPanel ();
			} else {
				objChatPanel.SetActive (true);
			
				// Old items are removed the same way as the result grid: count once, then destroy
				// the first child each pass.
				for (int i = objChatGrid.GetChildList().Count,j = 0; j < i; j++) {
					DestroyImmediate(objChatGrid.GetChild (0).gameObject);
				}
				if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) {
					for (int i = 0; i < MODECONSTANTS.goatChatMesssages.Length; i++) {
						GameObject chatItem = NGUITools.AddChild (objChatGrid.gameObject, chatListItemPrefab);
						chatItem.transform.tag = "" + MODECONSTANTS.goatChatMesssages [i];
						chatItem.transform.FindChild ("msg").GetComponent<UILabel> ().text = MODECONSTANTS.msgString [MODECONSTANTS.goatChatMesssages [i]];
						chatItem.transform.FindChild ("msgText_Sprite").GetComponent<UISprite> ().spriteName = "chatMsgText" + MODECONSTANTS.goatChatMesssages [i];
					}
				} else if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER) {
					for (int i = 0; i < MODECONSTANTS.tigerChatMesssages.Length; i++) {
						GameObject chatItem = NGUITools.AddChild (objChatGrid.gameObject, chatListItemPrefab);
						chatItem.transform.tag = "" + MODECONSTANTS.tigerChatMesssages [i];
						chatItem.transform.FindChild ("msg").GetComponent<UILabel> ().text = MODECONSTANTS.msgString [MODECONSTANTS.tigerChatMesssages [i]];
						chatItem.transform.FindChild ("msgText_Sprite").GetComponent<UISprite> ().spriteName = "chatMsgText" + MODECONSTANTS.tigerChatMesssages [i];
					}
				}
				// The grid is repositioned and the scroll view reset so the new list starts at the
				// top.
				objChatGrid.repositionNow = true;
				objChatGrid.GetComponentInParent<UIScrollView>().ResetPosition();
			
				GameObject objChatEmptPanel = objChatPanel.transform.FindChild ("ChatEmptyObject").gameObject;
				objChatEmptPanel.transform.localScale = MainMenu.instance.animScript.fromScale;
				MainMenu.instance.animScript.playTheAnimationByScale (objChatEmptPanel, MainMenu.instance.animScript.fromScale, MainMenu.instance.animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
			}
			Analytics.gua.sendEventHit ("Click", "Chat", null, -1);
		}
	}
	public void hideTheChatPanel () {
		// Shrinks the panel with a TweenScale, reusing or adding one. On finish the tween removes
		// itself and hides the panel, so the next hide adds a fresh one.
		GameObject objChatEmptPanel = objChatPanel.transform.FindChild ("ChatEmptyObject").gameObject;
		objChatEmptPanel.transform.localScale = MainMenu.instance.animScript.toScale;
		TweenScale tween = objChatEmptPanel.GetComponent<TweenScale>();
		if (tween == null)
			tween = objChatEmptPanel.AddComponent<TweenScale>();
		tween.from = MainMenu.instance.animScript.toScale;
		tween.to = MainMenu.instance.animScript.fromScale;
		tween.style = UITweener.Style.Once;
		tween.method = UITweener.Method.EaseOut;
		tween.duration = 0.5f;
		tween.delay = 0;
		tween.AddOnFinished (new EventDelegate.Callback (() => {
			NGUITools.Destroy (tween);
			tween = null;
			objChatPanel.SetActive (false);
		}));
		tween.PlayForward ();
	}
	public void chatListItemClicked (int index) {
			labelSendMsg.text = MODECONSTANTS.msgString [index];
	}
	public void sendTheChatMsg () {
		// Blank or whitespace-only text is ignored. Real opponents get the filtered, trimmed text.
		if (labelSendMsg.text.Trim ().Length > 0) {
			if (!GooglePlayRTMScript.isPlayWithFakePlayer) {
				labelSendMsg.text = FilterLibrary.FilterText (labelSendMsg.text.Trim ());
				GooglePlayRTMScript.sendTheChatMsg (labelSendMsg.text.Trim ());
				labelSendMsg.text = "";
				uiInput.value = "";
				hideTheChatPanel ();
			} else {
				tempMsg = labelSendMsg.text;
				labelSendMsg.text = "";
				uiInput.value = "";
				hideTheChatPanel ();
				
				Invoke ("sendTheFakePlayerChatMsg", UnityEngine.Random.Range (2f, 10f));
			}
			Analytics.gua.sendEventHit ("Click", "Send", null, -1);
		}
	}
	public void sendTheFakePlayerChatMsg () {
		// A predefined message gets a random predefined reply; any other text gets "HaHa!".
		bool isInPredefined = false;
		string msg = tempMsg;
		for (byte i = 0; i < MODECONSTANTS.msgString.Length; i++) {
			if (msg.Equals (MODECONSTANTS.msgString [i])) {
				msg = MODECONSTANTS.msgString [UnityEngine.Random.Range (0, MODECONSTANTS.msgString.Length)];
				isInPredefined = true;
				break;
			}
		}
		if (!isInPredefined) {
			msg = "HaHa!";
		}
		showTheChatMsg (msg);
	}
	private string tempMsg = "";
	public void showTheChatMsg (string msg) {
		// Shown only while the game screen is open. A predefined message shows its matching
		// sprite, chatMsgText plus its index; other text shows as a label.
		if (MainMenu.instance.obj_GamePlay.activeSelf) {
			objChatIncomeMsgPanel.SetActive (true);

			labelIncomMsg.text = msg;
			labelIncomMsgSprite.gameObject.SetActive (false);
			for (byte i = 0; i < MODECONSTANTS.msgString.Length; i++) {
				if (labelIncomMsg.text.Equals (MODECONSTANTS.msgString [i])) {
					labelIncomMsgSprite.gameObject.SetActive (true);
					labelIncomMsgSprite.spriteName = "chatMsgText" + i;
					break;
				}
			}
			if (labelIncomMsgSprite.gameObject.activeSelf) {
				labelIncomMsg.gameObject.SetActive (false);
			}
			else {
				labelIncomMsg.gameObject.SetActive (true);
			}
			// Only the first message in a burst schedules a hide; later ones just raise the count.
			if (tempFlag == 0)
				Invoke("hideTheChatMsg",8);
			tempFlag ++;

		}			
	}
	byte tempFlag=0;
	/// <summary>
	/// If more messages came in, the count drops back to 1 and the panel stays another 8 seconds.
	/// With three messages the panel closes after 16 seconds.
	/// </summary>
	public void hideTheChatMsg () {
		tempFlag --;
		if (tempFlag == 0) {
			objChatIncomeMsgPanel.SetActive (false);
		}
		else {
			tempFlag = 1;
			Invoke("hideTheChatMsg",8);
		}
	}
	#endregion
}
