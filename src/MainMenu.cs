/*
 * Runs the menu side of a goats-and-tigers board game as one MonoBehaviour reached through the
 * static instance. It hides and shows panels and records the visible one in
 * CONTROLLER.objCurrentPage, so a transition usually deactivates that page first and then records
 * the new one. Landing-page buttons route by integer tag into single-player, offline two-player,
 * open-challenge or challenge-a-friend paths, which lead on to the tutorial prompt, board
 * selection and the power-ups panel. Online matches then go through the connection page, a
 * two-sided bet tracked in isCompletdBet, a toss and the game start. Coroutines post match-start,
 * match-result and notification requests to the server, and mode flags are shared through
 * MODECONSTANTS and GooglePlayRTMScript statics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;

using GooglePlayGames;

public class MainMenu : MonoBehaviour
{

    public int counter;
    /// <summary>
    /// Assigned in Awake. The class calls through it itself (in Update, checkAndGotoToss,
    /// makeTheToss and others), and a second MainMenu running Awake would overwrite it.
    /// </summary>
    public static MainMenu instance;
	public GoatsAndTigers objGoatsAndTiger;

	public GameObject obj_SplashPanel;
    public GameObject obj_LanguagePanel;
    public GameObject obj_MenuBg;
	public GameObject obj_LandingPage;
	public GameObject obj_GamePlay;
	public GameObject obj_ResultScreens;

    public GameObject obj_StoreScreen;
    public StoreScript objStoreScript;

    public GameObject obj_SP_BoardSelectionPage;
    public GameObject uiChooseBoardLabel;
    public GameObject uiPickAsideLabel;
    /// <summary>
    /// Single-player board and side buttons are looked up by child name the first time the board
    /// page opens, then cached for its entrance animations and resetTheSPBoards.
    /// </summary>
    UIButton spBoardButton1;
    UIButton spBoardButton2;
    UIButton spBoardButton3;
    UIButton spBoardButton4;
    UIButton spGoat;
    UIButton spTiger;

	public GameObject obj_OC_BoardSelectionPage;
    /// <summary>
    /// Open-challenge board buttons, cached on first lookup by showTheOCBoardSelectionPage and
    /// snapped to full scale by resetTheMPOCBoards.
    /// </summary>
    UIButton mpOCBoardButton1;
    UIButton mpOCBoardButton2;
    UIButton mpOCBoardButton3;
    UIButton mpOCBoardButton4;

    public GooglePlayRTMScript googlePlayScript;
    public GameObject obj_ConnectionPage;

    public GameObject obj_TossWinPage;
    public GameObject obj_BeforeSelectionInTosswinPage;
    public GameObject obj_AfterSelectionInTosswinPage;
    public GameObject obj_TossLosePage;
    public GameObject obj_GoatInTossLosePage;
    public GameObject obj_TigerInTossLosePage;
    public GameObject obj_EmptyInTossLosePage;

    public GameObject obj_GoatInTossWinPage;
    public GameObject obj_TigerInTossWinPage;

    public UISprite uiConnectionText;
    public UISprite uiStartingGameTextInConnPage;

    public GameObject obj_CF_BoardSelectionPage;
    /// <summary>
    /// Challenge-a-friend board buttons, cached on first lookup by showTheCFBoardSelectionPage and
    /// snapped to full scale by resetTheMPCFBoards.
    /// </summary>
    UIButton mpCFBoardButton1;
    UIButton mpCFBoardButton2;
    UIButton mpCFBoardButton3;
    UIButton mpCFBoardButton4;
	/// <summary>
	/// Wait indicator shown while the friend-invitation screen is pending. showTheCFFriendListPage
	/// also uses it as a guard against opening that screen twice.
	/// </summary>
	public GameObject isInChallengingPlsWait;
	public GameObject obj_InvitePage;

	public GameObject obj_TutorialPopup;
    public GameObject obj_StatisticsPage;
	public GameObject obj_SettingsPage;
	public GameObject obj_HelpPage;
    
    public UITexture yourImageInConnection;
    public UILabel yourNameInConnection;
    public UITexture oppImageInConnection;
    public UILabel oppNameInConnection;

    public GameObject objAfterConnectionMaking;
    public UILabel uiLabelYourBetValue;
    public UILabel uiLabelOppBetValue;
    public UILabel uiLabelYourTempNetCoinValue;
    public UIButton raiseButton;
    public GameObject objAvailableCoins;
    /// <summary>
    /// Four coin sprites named coin0_sprite to coin3_sprite under objAvailableCoins, created and
    /// filled lazily by showTheBetRaiseOptions.
    /// </summary>
    UISprite[] coinsSprite;

    public GameObject objYouConfirmedBet;
    public GameObject objOpponentConfirmedBet;
    public GameObject objYourRaise;
    public GameObject objOppRaise;
    public GameObject objYourRaiseTextbox;

    /// <summary>
    /// Last pressed board toggle, or null when none is chosen. Together with selectedTeamButton it
    /// decides whether an OK button gets enabled and which hint label Update blinks, and each
    /// board-page opener resets both to null.
    /// </summary>
    public GameObject selectedBoardButton;
    GameObject selectedTeamButton;

	public UILabel uiLabelPlayerXpValueInLandPage;
	public UILabel uiLabelPlayerCoinsValueInLandPage;

	public UILabel uiLoadingLableInTossLosePage;

	public PopupScript obj_PopupScript;
	public ExitScript obj_ExitScript;
	
	/// <summary>
	/// Java-side helper created in Awake. While it is null, both checkTheInternet and isInternet
	/// return false.
	/// </summary>
	public AndroidJavaObject objNative;
	AndroidJavaObject playerActivityContext;

	public AnimationScript animScript;
	public PowerupPanelScript powerUpPanelScript;

	public GameObject obj_PowerupsPanel;
	public GameObject obj_PowerupsPopup;

	public GameObject obj_BonusPanel;
	public GameObject objShareCoins;
	public GameObject objEarnFreeCoins;
    public UILabel animLabel;

    public GameObject obj_NewAchievement;
    public UILabel uiXpLabel;
    public UILabel uiCoinsLabel;
    public UILabel uiAchievedLevelName;
    public UISprite uiSpriteNewAchieved;

	public GameObject objTutorialPanel;

	public GameObject objDoyouwantraisegameloot;

    /// <summary>
    /// Latches a held Escape key so that Update handles each press only once; key-up clears it.
    /// </summary>
    bool isEscapeKeyDown;
    /// <summary>
    /// Frame counter for the blinking hint labels on the single-player board page; it cycles from 0
    /// to 60.
    /// </summary>
    int tempCounter;
    /// <summary>
    /// Return target for Settings and Help: 0 means the landing page, which showTheLandingPage
    /// sets. 1 means the paused game, and any other value leaves nothing shown after going back.
    /// </summary>
    public byte lastPageIndex;
    UIButton okButtonInTossPage;
    /// <summary>
    /// Team tag chosen on the toss-win page. It is applied only when actionToMPStartGame confirms
    /// the choice.
    /// </summary>
    int tempSelectedTeamIndex;
    /// <summary>
    /// checkAndGotoToss reads names and isOppIos to decide which side runs the toss, and clears
    /// both afterwards.
    /// </summary>
    public string[] names;
    public bool isOppIos;
    /// <summary>
    /// The bet amount last sent to the opponent. decreaseTheBetValue will not go below it, so a
    /// sent raise cannot be taken back. It is zero for single player and starts at the board's
    /// initial bet when betting opens.
    /// </summary>
    public long lastRaisedBetValue;
    /// <summary>
    /// Index 0 is this player's bet confirmation and index 1 is the opponent's; when both are true
    /// the toss starts. showTheConnectionPage clears both for each new match.
    /// </summary>
    bool[] isCompletdBet = new bool[2];

    void Awake()
    {
        // Assigned first because later lines, including the sign-in check at the end, call through
        // instance.
        instance = this;

		// The listed panels start hidden so that the splash is the only visible page and can be
		// recorded as the current page.
		obj_ResultScreens.SetActive (false);
        obj_InvitePage.SetActive(false);

		obj_GamePlay.SetActive(false);
        obj_ConnectionPage.SetActive(false);
        obj_SP_BoardSelectionPage.SetActive(false);
        obj_TossWinPage.SetActive(false);
        obj_TossLosePage.SetActive(false);

        obj_OC_BoardSelectionPage.SetActive(false);
        obj_CF_BoardSelectionPage.SetActive(false);
		obj_StatisticsPage.SetActive(false);
		obj_StoreScreen.SetActive(false);
		obj_PowerupsPanel.SetActive(false);
		obj_PowerupsPopup.SetActive(false);

		obj_BonusPanel.SetActive(false);
		objShareCoins.SetActive(false);
		objEarnFreeCoins.SetActive(false);
		obj_NewAchievement.SetActive(false);

		obj_SettingsPage.SetActive(false);
		obj_HelpPage.SetActive(false);

		obj_TutorialPopup.SetActive(false);

        obj_MenuBg.SetActive(false);
        obj_LandingPage.SetActive(false);

        objTutorialPanel.SetActive(false);

        animLabel.gameObject.SetActive(false);

        obj_SplashPanel.SetActive (true);

		// Most transitions call SetActive on the recorded page without a null check, so it must be
		// set here before any of them run.
		CONTROLLER.objCurrentPage = obj_SplashPanel;

		obj_PopupScript.hideThePopup();
		obj_ExitScript.hideTheExitPopup();

		// Saved progress is restored only when an xp value exists. The achieved level is not
		// stored; it is recomputed from that xp.
		if (PlayerPrefs.HasKey ("xpValue")) 
		{
						CONTROLLER.xpValue = PlayerPrefs.GetString("xpValue");
						CONTROLLER.coinsValue = PlayerPrefs.GetString("coinsValue");
                        CONTROLLER.achievedLevel = findTheAchievedLevel ();
		}

		if (uiLabelPlayerXpValueInLandPage != null) 
		{
			uiLabelPlayerXpValueInLandPage.text = CONTROLLER.xpValue;
		}
		if (uiLabelPlayerCoinsValueInLandPage != null) 
		{
			uiLabelPlayerCoinsValueInLandPage.text = CONTROLLER.coinsValue;
		}

		//Init Native Java Instance
		if (objNative == null) 
		{
			// Builds the Java bridge: the current activity is fetched from the Unity player class
			// and passed to the helper singleton as both context and activity, then a wake lock is
			// requested. The internet checks depend on objNative being set here.
			AndroidJavaClass playerActivityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			playerActivityContext = playerActivityClass.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass innerClass = new AndroidJavaClass("com.solvira.android.NativeAndroid");
			if (innerClass != null )  {
				objNative = innerClass.CallStatic<AndroidJavaObject>("instance");
				objNative.Call("setContext", playerActivityContext);
				objNative.Call("setActivity", playerActivityContext);
				objNative.Call("acquireTheWakeLock" );
			}
		}

        // Silent sign-in is tried only when online and when a user ID key exists in PlayerPrefs.
        if (instance.isInternet() && PlayerPrefs.HasKey(CONTROLLER.kSolviraUserIDKey))
		 {
						googlePlayScript.signIn ();
		 }
    }

    public byte findTheAchievedLevel()
    {
        long tempValue = long.Parse(CONTROLLER.xpValue);
        int tempValue2 = 0;
		int tempValue3 = 0;
		// Walks cumulative thresholds: each limit entry is added to a running total, and the level
		// becomes i+1 while xp reaches that total. For limits {100, 200, 300} the totals are 100,
		// 300 and 600, so xp 350 passes the first two and returns 2. Xp below the first total
		// returns 0, and xp past the last total returns the array length.
		for (byte i = 0; i < MODECONSTANTS.ACHIEVEMENT_LEVEL_LIMIT.Length; i++) 
		{
			tempValue3 += MODECONSTANTS.ACHIEVEMENT_LEVEL_LIMIT[i];
			
			if( tempValue >= tempValue3 )
			{
				tempValue2 = (i+1);
			}
			else
				break;
		}

        return (byte)tempValue2;
    }

	public void  goFromSplash()
	{
		// Hides whatever page was recorded (the splash after Awake) before switching to the
		// landing page and its menu background.
		CONTROLLER.objCurrentPage.SetActive (false);
		obj_SplashPanel.SetActive (false);

		obj_MenuBg.SetActive (true);
		obj_LandingPage.SetActive (true);

		// Scrolls the landing content back to its start position each time the landing page
		// appears from the splash.
		obj_LandingPage.transform.FindChild("MainScrollView").GetComponent<UIScrollView>().ResetPosition ();

		CONTROLLER.objCurrentPage = obj_LandingPage;
        
		if (isInternet() && PlayerPrefs.HasKey (CONTROLLER.kSolviraUserIDKey))
		{
				googlePlayScript.signIn ();
		}

		googlePlayScript.findAndSetTheAchievementLevel ();

        animScript.showTheStarShineAnim(0, 0);
	}

	public bool checkTheInternet()
	{
		// Performs the same query as isInternet but also shows the connection popup when offline,
		// so callers use it for button actions where the player should see a message.
		if ( objNative != null )
		{
			bool tempBool = objNative.Call<bool> ("isInternetOn");
			if( !tempBool )
			{
				obj_PopupScript.showThePopup("pleaseCheckYourConnectionText");
			}
			return tempBool;
		}
		return false;
	}
	
	public bool isInternet()
	{
		if ( objNative != null )
		{
			bool tempBool = objNative.Call<bool> ("isInternetOn");

			return tempBool;
		}
		return false;
	}

    // Update is called once per frame
    void Update() 
    {
        // While the single-player board page is open, blinks the hint for whichever choice is
        // still missing. tempCounter counts frames and wraps after 60, and the label shows while
        // the counter is above 30, so it is on for 30 of every 61 frames. With both choices made,
        // or neither, both hints stay on.
        if (obj_SP_BoardSelectionPage.activeSelf)
        {
            if (selectedBoardButton != null && selectedTeamButton == null )
            {
                tempCounter++;
                
                if (tempCounter > 60)
                    tempCounter = 0;

                if( tempCounter > 30 )
                    uiPickAsideLabel.SetActive(true);
                else
                    uiPickAsideLabel.SetActive(false);
            }
            else if (selectedBoardButton == null && selectedTeamButton != null)
            {
                tempCounter++;

                if (tempCounter > 60)
                    tempCounter = 0;

                if (tempCounter > 30)
                    uiChooseBoardLabel.SetActive(true);
                else
                    uiChooseBoardLabel.SetActive(false);
            }
            else
            {
                uiChooseBoardLabel.SetActive(true);
                uiPickAsideLabel.SetActive(true);
            }
        }

		// Escape key is pressed
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			// Releasing the key clears the latch so that the next press is handled.
			isEscapeKeyDown = false;
		}
		else if (Input.GetKeyDown (KeyCode.Escape) && !isEscapeKeyDown)
		{	
			isEscapeKeyDown = true;

			// Escape handles one thing per press, in priority order: an open ad banner closes
			// first. With the language panel open, Escape only toggles the exit popup. Otherwise
			// the exit popup, then a generic popup, then overlays, then the active page are tried
			// in turn.
			if (FullAdBanner.instance.bannerHolderGO.activeSelf) {
						FullAdBanner.instance.HideMe ();
			}
			else if (!obj_LanguagePanel.activeSelf)
			{
				if (obj_ExitScript.gameObject.activeSelf)
				{
					obj_ExitScript.hideTheExitPopup ();
				}
				else if (!PopupScript.isPopShown)
				{
                    // With no generic popup showing, overlays are checked before pages, so Escape
                    // closes the topmost one first.
                    if (instance.obj_NewAchievement.activeSelf)
                    { 
                        instance.hideTheNewAchievementPopup();
                    }
					else if (objTutorialPanel.activeSelf)
					{
						instance.objTutorialPanel.GetComponent<TutorialScript> ().skip ();
					}
					else if (objShareCoins.activeSelf)
					{
						objShareCoins.GetComponent<ShareCoins>().BackButtonAction();
					}
					else if (obj_LandingPage.activeSelf) {

										// On the landing page Escape closes the sign-in popup, or
										// turns the tutorial prompt into its reminder message.
										// With none of the bonus panel, ad, sign-in popup or
										// tutorial prompt visible, it asks whether to exit.
										if (googlePlayScript.signInPopupScript.gameObject.activeSelf) {
		
															googlePlayScript.signInPopupScript.hideTheSignInPopup();			
										}
										else if (instance.obj_TutorialPopup.gameObject.activeSelf)
										{
											showAgainTutorialMsg();
										}
										else if (!instance.obj_BonusPanel.activeSelf && 
                                        						!FullAdBanner.instance.bannerHolderGO.activeSelf && 
                                        						!googlePlayScript.signInPopupScript.gameObject.activeSelf &&
																!instance.obj_TutorialPopup.gameObject.activeSelf) {
													obj_ExitScript.showTheExitPopup ();
										}								
								}
								else if (obj_PowerupsPanel.activeSelf) {
										// On the power-ups panel the sign-in prompt and the
										// power-ups popup are dismissed before Escape leaves the
										// panel for the board page of the current mode.
										if (googlePlayScript.signinPowerupsPopupScript.gameObject.activeSelf) {
															googlePlayScript.signinPowerupsPopupScript.noButtonClicked();
										}
										else if (obj_PowerupsPopup.activeSelf) {
															obj_PowerupsPopup.SetActive(false);
										}
										else {	
															goBackFromPowerUpsScreen ();
										}
								}
								
								else if (obj_ConnectionPage.activeSelf) {

                                    // Leaving the connection page returns to the board page of the
                                    // current online mode.
                                    goBackFromConnectionPage();
								}
								else if (obj_InvitePage.activeSelf) {
										// Escape on an invitation card declines the invitation.
										googlePlayScript.declineInvitation ();
			
								} 
								else if ((obj_SP_BoardSelectionPage.activeSelf || obj_OC_BoardSelectionPage.activeSelf || obj_CF_BoardSelectionPage.activeSelf || obj_StoreScreen.activeSelf || 
															obj_TossWinPage.activeSelf || obj_TossLosePage.activeSelf || obj_StatisticsPage.activeSelf) && !obj_SplashPanel.activeSelf) {
										
										// The board, store, toss and statistics pages all return
										// straight to the landing page, but not while the splash
										// is still showing.
										showTheLandingPage ();
								}
								else if (obj_HelpPage.activeSelf) {
												goBackFromHelpPage ();
								}
								else if (obj_SettingsPage.activeSelf) {
												goBackFromSettingPage ();
								}
								else if (obj_ResultScreens.activeSelf) {
										showTheLandingPage ();
								}
					}
					else if (GooglePlayRTMScript.popUpTypeIndex != 3)
					{
							// A generic popup is dismissed as if its button was pressed, except
							// popup type 3 (the tutorial reminder), which Escape leaves open.
							instance.actionToPopup();
					}
			}
			else
			{
				// While the language panel is open, Escape can only open or close the exit popup.
				if (obj_ExitScript.gameObject.activeSelf)
				{
					obj_ExitScript.hideTheExitPopup ();
				}
				else if (!instance.obj_BonusPanel.activeSelf && 
				    					!FullAdBanner.instance.bannerHolderGO.activeSelf &&
										!googlePlayScript.signInPopupScript.gameObject.activeSelf && 
										!instance.obj_TutorialPopup.gameObject.activeSelf) 
				{
					obj_ExitScript.showTheExitPopup ();
				}
			}
		}

		if (obj_LandingPage.activeSelf)
		{
						// Random.Range with ints excludes the upper bound, so the values 0, 1 and
						// 2 pass. That gives a 3 in 250 chance (1.2%) per frame to restart the
						// star shine when it is not already showing.
						if (!instance.animScript.animStarTextures [0].gameObject.activeSelf && UnityEngine.Random.Range (0, 250) < 3) {
										instance.animScript.showTheStarShineAnim (0, 0);
						}
			instance.googlePlayScript.landingLeaderBoard.blinkTheRankNoteLabel();
		}
	}

	public void actionsToLandingPageButtons ()
	{
		if (SoundController.instance != null) 
		{
			SoundController.instance.playButtonSnd ();
		}
        // Each landing-page button carries its case number as its tag. A tag that is not an
        // integer throws here, and unknown numbers fall through to the empty default.
        int tempIndex = int.Parse(UICamera.selectedObject.tag);

        switch (tempIndex)
        {
            case 0:
                // The sign-in popup is offered once before single player (isOneTimeShowed). After
                // that, or when already signed in, play starts directly. The analytics hit is sent
                // either way.
                if( !GooglePlayRTMScript.isSigned && !googlePlayScript.signInPopupScript.isOneTimeShowed )
                {
                    googlePlayScript.signInPopupScript.showTheSignInPopup();
                }
                else
                {
                    actionToSinglePlayer();
                }
                    Analytics.gua.sendEventHit("Click", "SinglePlayer");
                
                break;

			case 12:
				// Offline two-player on one device clears the online flags. tutorialPopupNoClicked
				// then takes the single-player board page, and showThePowerUpsScreen skips the
				// power-ups choice.
				MODECONSTANTS.isOfflineTwoplayergame = true;
				MODECONSTANTS.isTwoPlayerGame = false;
				MODECONSTANTS.isOpenchallenge = false;
				showTheTutorialsPopup();
				break;

			case 1:
				// The online modes check, in order: connectivity (popup otherwise), a signed-in
				// account, and at least 100 coins parsed from the string coin value. Only then are
				// the mode flags set and the tutorial prompt shown. The analytics hit is sent
				// whether or not the checks pass.
				if (checkTheInternet ()) {
						if (GooglePlayRTMScript.isSigned) {
										if (long.Parse (CONTROLLER.coinsValue) >= 100) {
												MODECONSTANTS.isTwoPlayerGame = true;
												MODECONSTANTS.isOpenchallenge = true;
												showTheTutorialsPopup ();
										} else {
												obj_PopupScript.showThePopup ("youDontHaveEnoughCoinsText");

										}
								} else {
										obj_PopupScript.showThePopup ("signInNeededText");
								}
								
								
						}
				Analytics.gua.sendEventHit("Click", "OpenChallenge");
				break;
			
			// Same gate as open challenge, but isOpenchallenge set to false routes on to the
			// challenge-a-friend board page and the invitation screen.
			case 2:
				if (checkTheInternet ()) {
						if (GooglePlayRTMScript.isSigned) {
										if (long.Parse (CONTROLLER.coinsValue) >= 100) {
												MODECONSTANTS.isTwoPlayerGame = true;
												MODECONSTANTS.isOpenchallenge = false;
												showTheTutorialsPopup ();
										} else {
												obj_PopupScript.showThePopup ("youDontHaveEnoughCoinsText");
										}
								} else {
										obj_PopupScript.showThePopup ("signInNeededText");
								}
								
						}
				Analytics.gua.sendEventHit("Click", "ChallengeAFriend");
				break;
                
			case 3:
				if (checkTheInternet ()) 
				{
						if (GooglePlayRTMScript.isSigned) {
										googlePlayScript.showTheGooglePlayLeaderBoardUI ();
						} else {
										obj_PopupScript.showThePopup ("signInNeededText");
						}
				}
				Analytics.gua.sendEventHit("Click", "LeaderBoards");
            	break;
            
			case 4:
				if (checkTheInternet ()) 
				{
						if (GooglePlayRTMScript.isSigned) {
									showTheStatistics ();
						} else {
									obj_PopupScript.showThePopup ("signInNeededText");
						}
				}
				Analytics.gua.sendEventHit("Click", "Statistics");
				break;

			case 5:
				// The external page is opened only when online, and the social hit is sent only
				// then.
				if ( checkTheInternet() ) {
								Application.OpenURL("https://www.facebook.com/goatsandtigers?fref=ts");
								Analytics.gua.sendSocialHit("Facebook","like", "GoatsAndTigerFacebook");
				}
				break;
                
            case 6:
                showTheSettingsPage();
				Analytics.gua.sendEventHit("Click", "Settings");
                break;

            case 7:
                showTheHelpPage();
				Analytics.gua.sendEventHit("Click", "Help");
                break;
       
			case 8:
				if (checkTheInternet())
				{
								if (GooglePlayRTMScript.isSigned) {
												showTheShareCoinPage ();
								} else {
												obj_PopupScript.showThePopup ("signInNeededText");
								}
				}
				Analytics.gua.sendEventHit("Click", "ShareCoins");
				break;
			
			case 9:
				if (checkTheInternet()) 
				{
						if (GooglePlayRTMScript.isSigned) {
										showTheEarnCoinsPanel ();
						} else {
										obj_PopupScript.showThePopup ("signInNeededText");
						}
				}
				Analytics.gua.sendEventHit("Click", "EarnFreeCoins");
				break;
			
			case 10:
				if (checkTheInternet()) 
				{
						if (GooglePlayRTMScript.isSigned) {
										showTheAchievements ();
						} else {
										obj_PopupScript.showThePopup ("signInNeededText");
						}
				}
				Analytics.gua.sendEventHit("Click", "Achievements");
				break;
			
			case 11:
				if (checkTheInternet()) 
				{
						Application.OpenURL("http://solviramultimedia.com/html/goats-and-tigers.html");
						Analytics.gua.sendEventHit("Click", "About");
				}
				break;
            
            default:
                break;
        }
	}

	public void rateThisApp()
	{
		// The store listing is opened, and the event sent, only when online.
		if (checkTheInternet ()) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.solvira.goatsandtigers2");
			Analytics.gua.sendEventHit ("Click", "RateThisApp");
		}
	}

	public void actionToSinglePlayer()
	{
		// The bet floor is cleared because no bet applies to single player. The game object is set
		// up for single player before the tutorial prompt leads to the single-player board page.
		MODECONSTANTS.isTwoPlayerGame = false;
		objGoatsAndTiger.setTheSinglePlayer ();
		lastRaisedBetValue = 0;
		showTheTutorialsPopup ();
	}

	public void showTheLandingPage()
	{
        // Serves as the general return to the menu. Pending delayed win sounds and the delayed
        // multiplayer start are cancelled so they cannot fire after leaving, and the real-time
        // room is left. Toggles are unchecked and the gameplay, result, board and toss panels are
        // hidden before the landing page shows.
        MODECONSTANTS.GAME_MODE = 1;
        CancelInvoke("playTheWinSound");
        CancelInvoke("playTheWinSound2");
        SoundController.instance.stopWinSound();
		CancelInvoke ("actionToMPStartGameWithDelay");

		// Checked before the result screen is hidden below, so the full-screen ad appears only
		// when coming back from a result screen.
		if (obj_ResultScreens.activeSelf) {
					FullAdBanner.instance.ShowMe ();
		}

		if (MainMenu.instance.objGoatsAndTiger.winningFireWorkAnimScript != null) {
					MainMenu.instance.objGoatsAndTiger.winningFireWorkAnimScript.hideCamera();
		}

		GooglePlayRTMScript.leaveTheRoom ();
        if (selectedBoardButton != null)
        {
            // The toggles are unchecked but the references are kept. Each board-page opener nulls
            // them later.
            selectedBoardButton.GetComponent<UIToggle>().value = false;
            selectedBoardButton.GetComponent<UIToggle>().Set(false);
        }
        if (selectedTeamButton != null)
        {
            selectedTeamButton.GetComponent<UIToggle>().value = false;
            selectedTeamButton.GetComponent<UIToggle>().Set(false);
        }

        if (CONTROLLER.objCurrentPage != null)
        {
            CONTROLLER.objCurrentPage.SetActive(false);
        }
        obj_ResultScreens.SetActive(false);
		obj_GamePlay.SetActive(false);
		obj_SP_BoardSelectionPage.SetActive(false);
        obj_OC_BoardSelectionPage.SetActive(false);
        obj_CF_BoardSelectionPage.SetActive(false);
        obj_TossWinPage.SetActive(false);
        obj_TossLosePage.SetActive(false);

        gameObject.SetActive(true);
        obj_MenuBg.SetActive(true);
        obj_LandingPage.SetActive(true);

        if( uiLabelPlayerXpValueInLandPage != null )
        {
            uiLabelPlayerXpValueInLandPage.text = CONTROLLER.xpValue;
        }
        if (uiLabelPlayerCoinsValueInLandPage != null)
        {
            uiLabelPlayerCoinsValueInLandPage.text = CONTROLLER.coinsValue;
        }
        CONTROLLER.objCurrentPage = obj_LandingPage;
		// The value 0 makes goBackFromSettingPage and goBackFromHelpPage return here.
		lastPageIndex = 0;
        
		// Hides the rank note and resets its blink counter before fresh leaderboard data arrives.
		googlePlayScript.landingLeaderBoard.blinkCounter = -1;
		googlePlayScript.landingLeaderBoard.rankNoteLabel.gameObject.SetActive(false);
		// Online and signed in, score, rank and leaderboard data are requested and the share-coins
		// notification coroutine is restarted. Stopping it by name first prevents two requests
		// running when the landing page is shown repeatedly.
		if ( isInternet() && GooglePlayRTMScript.isSigned )
		{
			googlePlayScript.getTheMyScoreAndRank ();
			googlePlayScript.getTheLBdataToLandingPage ();
			StopCoroutine ("LoadShareCoinsNotification");
			StartCoroutine ("LoadShareCoinsNotification");
		}
		
		if (SoundController.instance != null) 
		{
			SoundController.instance.playButtonSnd ();
		}

		googlePlayScript.findAndSetTheAchievementLevel ();
		GooglePlayRTMScript.isFromSignedPopup = false;
		GooglePlayRTMScript.isPlayWithFakePlayer = false;
		MODECONSTANTS.isOfflineTwoplayergame = false;
		// A forced collection and unload of unused assets happen on every return to the menu,
		// releasing objects and textures the match no longer references.
		System.GC.Collect ();
		Resources.UnloadUnusedAssets();
		Analytics.changeScreen ("GoatsAndTiger - MainMenu");

		animScript.reset ();

		// The bonus panel reappears whenever a bonus text is pending and the panel is not already
		// open.
		if ( googlePlayScript.bonusValueLabel.text != string.Empty && !obj_BonusPanel.activeSelf )
		{
			obj_BonusPanel.SetActive (true);
		}
	}

    public IEnumerator LoadShareCoinsNotification()
    {
        // Posts a HomepageSync request for the current user to the server base URL and waits for
        // the response.
        WWWForm requestForm = new WWWForm();
        requestForm.AddField("action", "HomepageSync");
        requestForm.AddField("userid", CONTROLLER.solviraUserID);
        
		WWW _download = new WWW(CONTROLLER.PHPBaseURL, requestForm);
        yield return _download;
        
		// A network error leaves the badge unchanged. With a response, the badge is hidden first
		// and shown again only when status is 1 and the SCN count is positive; for example, SCN 3
		// shows a badge reading 3.
		if (string.IsNullOrEmpty(_download.error))
        {
					SimpleJSON.JSONNode _node = SimpleJSON.JSONNode.Parse(_download.text);

					int status = _node["HomepageSync"]["status"].AsInt;
					ShareCoins ShareCoinsScript = objShareCoins.GetComponent<ShareCoins> ();
					ShareCoinsScript.LandingPageNotificationHolder.SetActive(false);

					if (status == 1)
					{
						int notificationCount = _node["HomepageSync"]["SCN"].AsInt;
						if( notificationCount > 0 )
						{
									ShareCoinsScript.LandingPageNotificationHolder.SetActive(true);
									ShareCoinsScript.LandingPageNotificationLabel.text = notificationCount.ToString();
						}
					}
        }
    }

	public void showTheStoreScreen()
	{
		// The store requires connectivity and sign-in. The page scales in from
		// animScript.fromScale over 0.5 seconds, and a store that reported an error earlier
		// (isError) is started again.
		if (checkTheInternet()) 
		{
				if (GooglePlayRTMScript.isSigned) {
						if (SoundController.instance != null) {
										SoundController.instance.playButtonSnd ();
						}
						CONTROLLER.objCurrentPage.SetActive (false);
						obj_StoreScreen.SetActive (true);
						
						CONTROLLER.objCurrentPage = obj_StoreScreen;
						// The store's OK button starts disabled each time the page opens.
						objStoreScript.disableTheOkButton ();

						CONTROLLER.objCurrentPage.transform.localScale = animScript.fromScale;
						animScript.playTheAnimationByScale (CONTROLLER.objCurrentPage, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);

						if ( objStoreScript.isError )
						{
										objStoreScript.startTheStore();
						}
				} 
				else {
								obj_PopupScript.showThePopup ("signInNeededText");
				}
				
		}
	}
	public void showTheShareCoinPage()
	{
		CONTROLLER.objCurrentPage.SetActive (false);
		objShareCoins.SetActive (true);
		CONTROLLER.objCurrentPage = objShareCoins;
		
		objShareCoins.GetComponent<ShareCoins> ().ShowMe ();
		
		CONTROLLER.objCurrentPage.transform.localScale = animScript.fromScale;
		animScript.playTheAnimationByScale (CONTROLLER.objCurrentPage, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
				
		// The back button is restored at full scale after 0.7 seconds, once the 0.5-second
		// scale-in has finished.
		Invoke ("resetTheShareCoinPageBackButton", 0.7f);
	}
	public void resetTheShareCoinPageBackButton()
	{
		objShareCoins.GetComponent<ShareCoins>().sharePageBackButton.transform.localScale = animScript.toScale;
		objShareCoins.GetComponent<ShareCoins>().sharePageBackButton.SetActive (true);
	}

	public void showTheEarnCoinsPanel()
	{
		CONTROLLER.objCurrentPage.SetActive (false);
		objEarnFreeCoins.SetActive (true);
		CONTROLLER.objCurrentPage = objEarnFreeCoins;
		
		CONTROLLER.objCurrentPage.transform.localScale = animScript.fromScale;
		animScript.playTheAnimationByScale (CONTROLLER.objCurrentPage, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
	}

	public void goBackFromSettingPage()
	{
		if (SoundController.instance != null) {
						SoundController.instance.playButtonSnd ();
		}
		// lastPageIndex picks the return target: 0 rebuilds the landing page, and 1 reopens the
		// game with its pause panel and records gameplay as the current page.
		CONTROLLER.objCurrentPage.SetActive (false);
		if (lastPageIndex == 0) 
		{
			showTheLandingPage ();
		}
		else if (lastPageIndex == 1) {
			objGoatsAndTiger.objPausePanel.SetActive (true);
			instance.obj_GamePlay.SetActive (true);
			CONTROLLER.objCurrentPage = instance.obj_GamePlay;
		}
	}

	public void goBackFromHelpPage()
	{
		if (SoundController.instance != null) {
						SoundController.instance.playButtonSnd ();
		}
		CONTROLLER.objCurrentPage.SetActive (false);
		if (lastPageIndex == 0) 
		{
			showTheLandingPage ();
		}
		else if (lastPageIndex == 1) {
			objGoatsAndTiger.objPausePanel.SetActive (true);
			instance.obj_GamePlay.SetActive (true);
			CONTROLLER.objCurrentPage = instance.obj_GamePlay;
		}
	}

    public void goBackFromConnectionPage()
    {
        // With a simulated opponent, the real-time script's pause handler is called with true
        // before going back to the board page of the current mode. The simulated-opponent flag is
        // cleared last so that check still sees it.
        googlePlayScript.stopTheTimer();
		if (SoundController.instance != null) {
						SoundController.instance.playButtonSnd ();
		}
        if (GooglePlayRTMScript.isPlayWithFakePlayer)
        {
            instance.googlePlayScript.OnApplicationPause(true);
        }
		if ( MODECONSTANTS.isOpenchallenge )
		{
            showTheOCBoardSelectionPage();
        }
		else
		{
			showTheCFBoardSelectionPage ();
		}
		GooglePlayRTMScript.isPlayWithFakePlayer = false;
    }

    public void showTheOCBoardSelectionPage()
    {
		// Runs only when the page is not already open, so repeated calls do not restart animations
		// or leave the room again. Entering clears both selections, drops any simulated opponent,
		// leaves the real-time room and sets the board index to 1.
		if (!obj_OC_BoardSelectionPage.activeSelf) {
						if (SoundController.instance != null) {
										SoundController.instance.playButtonSnd ();
						}
						selectedBoardButton = null;
						selectedTeamButton = null;
						GooglePlayRTMScript.isPlayWithFakePlayer = false;
						GooglePlayRTMScript.leaveTheRoom ();
						CONTROLLER.objCurrentPage.SetActive (false);
						GoatsAndTigers.selectedBoardIndex = 1;
						
						obj_LandingPage.SetActive (false);
						obj_OC_BoardSelectionPage.SetActive (true);
						
						// The OK button is found by its scene path and disabled, with its collider
						// off so that taps are ignored. actionsToMPBoardSelection enables it on
						// the first board pick.
						GameObject okButton = GameObject.Find ("07_MP_OpenChallengePanel(BoardSelection)/Ok_Button");
						
						UIButton btn = okButton.GetComponent<UIButton> ();
						btn.SetState (UIButtonColor.State.Disabled, true);
						btn.gameObject.GetComponent<BoxCollider> ().enabled = false;
						
						CONTROLLER.objCurrentPage = obj_OC_BoardSelectionPage;
						
						// Board buttons are looked up once by child name and cached. They scale in
						// one after another with delays of 0, 0.2, 0.3 and 0.4 seconds and
						// 0.5-second tweens, so the last finishes at 0.9 seconds.
						if (mpOCBoardButton1 == null) {
										mpOCBoardButton1 = obj_OC_BoardSelectionPage.transform.FindChild ("TriangleMiniBoard_Button").GetComponent<UIButton> ();
						}
						mpOCBoardButton1.transform.localScale = animScript.fromScale;
						animScript.playTheAnimationByScale (mpOCBoardButton1.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
						
						if (mpOCBoardButton2 == null) {
										mpOCBoardButton2 = obj_OC_BoardSelectionPage.transform.FindChild ("TriangleBoard_Button").GetComponent<UIButton> ();
						}
						mpOCBoardButton2.transform.localScale = animScript.fromScale;
						animScript.playTheAnimationByScale (mpOCBoardButton2.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0.2f);
						
						if (mpOCBoardButton3 == null) {
										mpOCBoardButton3 = obj_OC_BoardSelectionPage.transform.FindChild ("TriangleBigBoard_Button").GetComponent<UIButton> ();
						}
						mpOCBoardButton3.transform.localScale = animScript.fromScale;
						animScript.playTheAnimationByScale (mpOCBoardButton3.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0.3f);
						
						if (mpOCBoardButton4 == null) {
										mpOCBoardButton4 = obj_OC_BoardSelectionPage.transform.FindChild ("SquareBoard_Button").GetComponent<UIButton> ();
						}
						mpOCBoardButton4.transform.localScale = animScript.fromScale;
						animScript.playTheAnimationByScale (mpOCBoardButton4.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0.4f);
						
						// At 1.2 seconds, after every tween has ended, resetTheMPOCBoards snaps
						// each button to full scale and visibility, but only if the page is still
						// open.
						Invoke ("resetTheMPOCBoards", 1.2f);
		}
    }

	public void resetTheMPOCBoards()
	{
		if (obj_OC_BoardSelectionPage.activeSelf) 
		{
			for ( byte i = 0 ; i < 2 ; i++ )
			{
				mpOCBoardButton1.gameObject.SetActive (true);
				mpOCBoardButton1.transform.localScale = animScript.toScale;
				mpOCBoardButton2.gameObject.SetActive (true);
				mpOCBoardButton2.transform.localScale = animScript.toScale;
				mpOCBoardButton3.gameObject.SetActive (true);
				mpOCBoardButton3.transform.localScale = animScript.toScale;
				mpOCBoardButton4.gameObject.SetActive (true);
				mpOCBoardButton4.transform.localScale = animScript.toScale;
			}
		}
	}

	public void showThePowerUpsScreen()
	{
				// Offline two-player skips the power-ups choice: power-ups are turned off and
				// goFromPowerUpsScreen continues at once.
				if (MODECONSTANTS.isOfflineTwoplayergame) 
				{
						CONTROLLER.objCurrentPage.SetActive (false);
						MODECONSTANTS.isPowerUpPlay = false;
						goFromPowerUpsScreen ();
				} 
				else 
				{
						if (SoundController.instance != null) {
							SoundController.instance.playButtonSnd ();
						}
	        
						CONTROLLER.objCurrentPage.SetActive (false);
	        
						// The board and team toggles are unchecked and forgotten because the board
						// page is being left. The chosen board index and team stay in
						// GoatsAndTigers and MODECONSTANTS.
						if (selectedBoardButton != null)
	        {
								selectedBoardButton.GetComponent<UIToggle> ().value = false;
								selectedBoardButton.GetComponent<UIToggle> ().Set (false);
								selectedBoardButton = null;
						}
						if (selectedTeamButton != null) {
								selectedTeamButton.GetComponent<UIToggle> ().value = false;
								selectedTeamButton.GetComponent<UIToggle> ().Set (false);
								selectedTeamButton = null;
						}
	        
						isInChallengingPlsWait.SetActive (false);

						// Reset here; the real value is computed when betting starts in
						// showTheBetRaiseOptions.
						MODECONSTANTS.tempYourNetCoinValue = 0;
	        
						obj_PowerupsPanel.SetActive (true);
						powerUpPanelScript.showWithAnimations ();
	        
						// Power-ups need a signed-in account. When they are off, the panel's
						// toggles are set to show Off.
						if (!GooglePlayRTMScript.isSigned) {
								MODECONSTANTS.isPowerUpPlay = false;
						}
	        
	        if( !MODECONSTANTS.isPowerUpPlay )
	        {
	            powerUpPanelScript.ToggleButtonOn.value = false;
	            powerUpPanelScript.ToggleButtonOff.value = true;
	        }
	        
	        CONTROLLER.objCurrentPage = obj_PowerupsPanel;

						// selectedBoardIndex is zero-based, so board 0 is reported as Board1.
						Analytics.gua.sendEventHit("Click", "Board"+(GoatsAndTigers.selectedBoardIndex+1));

						if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT) {
									Analytics.gua.sendEventHit("Click", "Goat-Selection");
						} else {
									Analytics.gua.sendEventHit("Click", "Tiger-Selection");
						}

			}
	}

	public void goFromPowerUpsScreen()
	{
                if (SoundController.instance != null) {
								SoundController.instance.playButtonSnd ();
                }
        
                // Routes by mode: open challenge goes to the matchmaking connection page, and
                // challenge-a-friend goes to the invitation screen. Single player starts at once
                // with the default opponent photo loaded from Resources.
                if (MODECONSTANTS.isTwoPlayerGame) {
            if (MODECONSTANTS.isOpenchallenge) {
                showTheConnectionPage();
            }
            else
            {
								showTheCFFriendListPage();
            }
        }
        else {
            actionToSPStartGame();
            objGoatsAndTiger.oppoenentImage.mainTexture =  Resources.Load("GamePlay/photo") as Texture2D;
        }

		if (MODECONSTANTS.isPowerUpPlay) {
			Analytics.gua.sendEventHit("Click", "PowerupEnabled");
		} else {
			Analytics.gua.sendEventHit("Click", "PowerupDisabled");
		}
	}


	public void goBackFromPowerUpsScreen()
	{
		if (SoundController.instance != null) {
						SoundController.instance.playButtonSnd ();
		}
        
		// Steps back to the board page that led here, chosen by the same mode flags that
		// goFromPowerUpsScreen uses.
		if (MODECONSTANTS.isTwoPlayerGame) 
		{
			if (MODECONSTANTS.isOpenchallenge) 
			{
				showTheOCBoardSelectionPage ();
			} 
			else 
			{
				showTheCFBoardSelectionPage ();
			}
		} 
		else 
		{
			showTheSPBoardSelectionPage ();
		}
	}

    public void showTheConnectionPage()
    {
				// Prepares matchmaking only when online. Opponent data from an earlier match is
				// cleared so a stale name or picture cannot show. A quick match is created for
				// open challenges unless the invitation page is open.
				if (checkTheInternet ()) {
						MODECONSTANTS.isTwoPlayerGame = true;

						CONTROLLER.opponentImageUrl = null;
						CONTROLLER.opponentImage = null;
						CONTROLLER.opponentName = null;
						oppImageInConnection.mainTexture = null;

						if (MODECONSTANTS.isOpenchallenge && !obj_InvitePage.activeSelf) {
										if (SoundController.instance != null) {
												SoundController.instance.playButtonSnd ();
										}
										googlePlayScript.CreateQuickMatch ();
						}

						MODECONSTANTS.isHeMakeToss = false;

						if (selectedBoardButton != null) {
										selectedBoardButton.GetComponent<UIToggle> ().value = false;
										selectedBoardButton.GetComponent<UIToggle> ().Set (false);
						}

						CONTROLLER.objCurrentPage.SetActive (false);
						obj_OC_BoardSelectionPage.SetActive (false);
						obj_CF_BoardSelectionPage.SetActive (false);

						obj_MenuBg.SetActive (true);
						obj_ConnectionPage.SetActive (true);

						uiConnectionText.gameObject.SetActive (true);
						uiConnectionText.spriteName = "connectingText";
						uiStartingGameTextInConnPage.gameObject.SetActive (false);
						
						objAfterConnectionMaking.SetActive (false);

						// Both bet confirmations are reset so the two-sided bet starts fresh for
						// this match.
						isCompletdBet [0] = false;
						isCompletdBet [1] = false;

						// The opponent shows the bundled default photo until LoadOpponentImage
						// replaces it.
						CONTROLLER.opponentImage = Resources.Load("GamePlay/photo") as Texture2D;
						yourImageInConnection.mainTexture = CONTROLLER.playerImage;
						oppImageInConnection.mainTexture = CONTROLLER.opponentImage;

						yourNameInConnection.text = GooglePlayRTMScript.profileUserName;

						oppNameInConnection.text = string.Empty;

						// OK stays hidden until showTheBetRaiseOptions shows it.
						GameObject okButton = obj_ConnectionPage.transform.FindChild ("Ok_Button").gameObject;
						okButton.SetActive (false);

						CONTROLLER.objCurrentPage = obj_ConnectionPage;

						// stopTheTimer is called before the countdown value is reset to 60. The
						// coroutine is then restarted by name on the real-time script, and the
						// label shows 60 at once.
						googlePlayScript.stopTheTimer ();

						GooglePlayRTMScript.timer = 60;

						googlePlayScript.waitingForConnectionTimerLabel.gameObject.SetActive (true);
						googlePlayScript.waitingForConnectionTimerLabel.text = string.Empty + GooglePlayRTMScript.timer;

						googlePlayScript.StartCoroutine ("StartConnectionTimer");
				}
    }

    public void showTheTossPage(bool isTossWin)
    {
        // Switches from the connection or board pages to one of two toss pages.
        MODECONSTANTS.isTwoPlayerGame = true;

        obj_OC_BoardSelectionPage.SetActive(false);
		obj_CF_BoardSelectionPage.SetActive (false);
        obj_ConnectionPage.SetActive(false);

        print("-------------isTossWin---------------"+isTossWin);
        CONTROLLER.objCurrentPage.SetActive(false);
        print("-------------isTossWin 000000---------------" + isTossWin);
        // The toss winner picks a team. Any earlier team choice is cleared, and the OK button,
        // cached after its first scene lookup, stays disabled until actionsToMPTeamSelection
        // enables it.
        if (isTossWin)
        {
            print("-------------isTossWin 111111---------------" + isTossWin);
            obj_TossWinPage.SetActive(true);
            obj_TossLosePage.SetActive(false);
            print("-------------isTossWin 2222222---------------" + isTossWin);
            obj_BeforeSelectionInTosswinPage.SetActive(true);
            obj_AfterSelectionInTosswinPage.SetActive(false);
            print("-------------isTossWin 33333333---------------" + isTossWin);
            CONTROLLER.objCurrentPage = obj_TossWinPage;
            print("-------------isTossWin 4444444---------------" + isTossWin);
            if (selectedTeamButton != null)
            {
                selectedTeamButton.GetComponent<UIToggle>().value = false;
                selectedTeamButton.GetComponent<UIToggle>().Set(false);
                selectedTeamButton = null;
            }
            print("-------------isTossWin 5555555---------------" + isTossWin);
            if (okButtonInTossPage == null)
            {
                print("-------------isTossWin 66666666---------------" + isTossWin);
                GameObject okButton = GameObject.Find("09_MP_TossWinPagePanel/Ok_Button");
                okButtonInTossPage = okButton.GetComponent<UIButton>();
            }
            print("-------------isTossWin 7777777---------------" + isTossWin);
            okButtonInTossPage.gameObject.SetActive(true);
            okButtonInTossPage.SetState(UIButtonColor.State.Disabled, true);
            okButtonInTossPage.gameObject.GetComponent<BoxCollider>().enabled = false;
            print("-------------isTossWin 88888888---------------" + isTossWin);
        }
        else 
        {
            // The loser sees an empty placeholder with no loading text until
            // showTheGoatInTossLosePage or showTheTigerInTossLosePage shows a team.
            obj_TossWinPage.SetActive(false);
            obj_TossLosePage.SetActive(true);

            obj_EmptyInTossLosePage.SetActive (true);
            uiLoadingLableInTossLosePage.gameObject.SetActive(false);
            obj_GoatInTossLosePage.SetActive (false);
            obj_TigerInTossLosePage.SetActive (false);

            CONTROLLER.objCurrentPage = obj_TossLosePage;
        }
    }

	public void showTheCFBoardSelectionPage()
	{
		// Page setup runs only when the page is not yet open. The board buttons below animate on
		// every call with delays of 0, 0.2, 0.3 and 0.4 seconds, and are snapped to full scale at
		// 1.2 seconds.
		if( !obj_CF_BoardSelectionPage.activeSelf )
		{
			if (SoundController.instance != null) {
							SoundController.instance.playButtonSnd ();
			}
			selectedBoardButton = null;
			selectedTeamButton = null;
			GooglePlayRTMScript.leaveTheRoom ();
			CONTROLLER.objCurrentPage.SetActive (false);
			
			GoatsAndTigers.selectedBoardIndex = 1;
			
			obj_LandingPage.SetActive (false);
			obj_CF_BoardSelectionPage.SetActive (true);
			isInChallengingPlsWait.SetActive (false);
			
			CONTROLLER.objCurrentPage = obj_CF_BoardSelectionPage;
			
			GameObject okButton = GameObject.Find ("13_MP_ChallengeAFriend(BoardSelection)/Ok_Button");
			UIButton btn = okButton.GetComponent<UIButton> ();
			btn.SetState (UIButtonColor.State.Disabled, true);
			btn.gameObject.GetComponent<BoxCollider> ().enabled = false;
		}
		
		if (mpCFBoardButton1 == null) {
						mpCFBoardButton1 = obj_CF_BoardSelectionPage.transform.FindChild ("TriangleMiniBoard_Button").GetComponent<UIButton> ();
		}
		mpCFBoardButton1.transform.localScale = animScript.fromScale;
		animScript.playTheAnimationByScale (mpCFBoardButton1.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
		
		if (mpCFBoardButton2 == null) {
						mpCFBoardButton2 = obj_CF_BoardSelectionPage.transform.FindChild ("TriangleBoard_Button").GetComponent<UIButton> ();
		}
		mpCFBoardButton2.transform.localScale = animScript.fromScale;
		animScript.playTheAnimationByScale (mpCFBoardButton2.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0.2f);
		
		if (mpCFBoardButton3 == null) {
						mpCFBoardButton3 = obj_CF_BoardSelectionPage.transform.FindChild ("TriangleBigBoard_Button").GetComponent<UIButton> ();
		}
		mpCFBoardButton3.transform.localScale = animScript.fromScale;
		animScript.playTheAnimationByScale (mpCFBoardButton3.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0.3f);
		
		if (mpCFBoardButton4 == null) {
						mpCFBoardButton4 = obj_CF_BoardSelectionPage.transform.FindChild ("SquareBoard_Button").GetComponent<UIButton> ();
		}
		mpCFBoardButton4.transform.localScale = animScript.fromScale;
		animScript.playTheAnimationByScale (mpCFBoardButton4.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0.4f);
		
		Invoke ("resetTheMPCFBoards", 1.2f);
	}
    
    public void resetTheMPCFBoards()
    {
		// Only touches the buttons if the page is still open, so leaving within 1.2 seconds leaves
		// them as the tweens left them.
		if (obj_CF_BoardSelectionPage.activeSelf) 
		{
				mpCFBoardButton1.gameObject.SetActive (true);
				mpCFBoardButton1.transform.localScale = animScript.toScale;
				mpCFBoardButton2.gameObject.SetActive (true);
				mpCFBoardButton2.transform.localScale = animScript.toScale;
				mpCFBoardButton3.gameObject.SetActive (true);
				mpCFBoardButton3.transform.localScale = animScript.toScale;
				mpCFBoardButton4.gameObject.SetActive (true);
				mpCFBoardButton4.transform.localScale = animScript.toScale;
		}
    }

	public void showTheCFFriendListPage()
	{
		// While the wait indicator is shown, further presses do not open another invitation
		// screen.
		if (!isInChallengingPlsWait.activeSelf) {
						isInChallengingPlsWait.SetActive (true);
						googlePlayScript.CreateWithInvitationScreen ();
		}
	}

	public void showTheLeaderBoard()
	{
		googlePlayScript.showTheGooglePlayLeaderBoardUI ();
	}

	public void showTheAchievements()
	{
		// Opens the achievements screen of the Google Play Games plugin.
		PlayGamesPlatform.Instance.ShowAchievementsUI();
	}

    public void showTheStatistics()
    {
        CONTROLLER.objCurrentPage.SetActive(false);
        obj_StatisticsPage.SetActive(true);
        
        // The statistics component is asked to fetch its data each time the page opens.
        StatisticsScript obj = obj_StatisticsPage.GetComponent<StatisticsScript>();
        obj.getTheStatisticsData();

        CONTROLLER.objCurrentPage = obj_StatisticsPage;
    }

	public void showTheSettingsPage()
	{
		CONTROLLER.objCurrentPage.SetActive (false);
		obj_SettingsPage.SetActive (true);
		
		CONTROLLER.objCurrentPage = obj_SettingsPage;

		// When opened from the game (lastPageIndex 1), the menu background is turned on behind the
		// page.
		if (lastPageIndex == 1) {
			obj_MenuBg.SetActive (true);
		}
		
		CONTROLLER.objCurrentPage.transform.localScale = animScript.fromScale;
		animScript.playTheAnimationByScale (CONTROLLER.objCurrentPage, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
	}

	public void showTheHelpPage()
	{
		CONTROLLER.objCurrentPage.SetActive (false);
		obj_HelpPage.SetActive (true);
		
		CONTROLLER.objCurrentPage = obj_HelpPage;

        if (lastPageIndex == 1)
        {
            obj_MenuBg.SetActive(true);
        }

		CONTROLLER.objCurrentPage.transform.localScale = animScript.fromScale;
		animScript.playTheAnimationByScale (CONTROLLER.objCurrentPage, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
	}

	public void showTheInvitationCardPage (int invitedBoardIndex, string inviterName, bool isPowerPlay)
	{
		// The current page is saved as the previous page before it is replaced.
		CONTROLLER.objPreviousPage = CONTROLLER.objCurrentPage;

		// The splash and language panels are hidden in case either is still up, and the menu
		// object itself is activated.
		obj_SplashPanel.SetActive(false);
		obj_LanguagePanel.SetActive(false);
		obj_MenuBg.SetActive (true);
		obj_InvitePage.SetActive (true);

        instance.gameObject.SetActive(true);

		PlayerInviteCardScript script = obj_InvitePage.GetComponent<PlayerInviteCardScript>();
		script.nameLabel.text = inviterName;
		
		// The invited board, inviter name and power-up setting are stored in statics for the
		// invite card and copied into the game mode. The board is also selected so the match uses
		// it.
		PlayerInviteCardScript.challengedBoardIndex = (byte)invitedBoardIndex;
		PlayerInviteCardScript.challengedFriendName = inviterName;

		PlayerInviteCardScript.isPowerPlay = isPowerPlay;

		MODECONSTANTS.isPowerUpPlay = isPowerPlay;

		objGoatsAndTiger.setThisBoardAsSelected (invitedBoardIndex);

        script.showTheChallengedBoardOnly();

		CONTROLLER.objCurrentPage.SetActive (false);
		CONTROLLER.objCurrentPage = obj_InvitePage;

		// The invitation countdown restarts at 60 and is shown on its own label, driven by the
		// same coroutine as the connection timer.
		googlePlayScript.stopTheTimer ();

		GooglePlayRTMScript.timer = 60;

		googlePlayScript.waitingForInviationTimerLabel.text = string.Empty + GooglePlayRTMScript.timer;
		
		googlePlayScript.StartCoroutine ("StartConnectionTimer");

		CONTROLLER.objCurrentPage.transform.localScale = animScript.fromScale;
		animScript.playTheAnimationByScale (CONTROLLER.objCurrentPage, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
	}

    public void showTheNewAchievementPopup()
    {
        // Delayed by a random 3 to 7 seconds; the float overload of Random.Range can return either
        // end.
        Invoke("showTheAchievementPopup", UnityEngine.Random.Range(3.0f, 7.0f));
    }

    public void showTheAchievementPopup()
    {
        obj_NewAchievement.SetActive(true);
		// The xp text reads the limit entry at achievedLevel-1, while the coin reward, level name
		// and crown sprite use achievedLevel itself. For example, level 2 shows limit entry 1,
		// coin entry 2 and sprite crown2.
		uiXpLabel.text = string.Empty+MODECONSTANTS.ACHIEVEMENT_LEVEL_LIMIT[(CONTROLLER.achievedLevel-1)]+" Xp";
        uiCoinsLabel.text = MODECONSTANTS.COINVALUE_NEW_ACHIEVEMENT[CONTROLLER.achievedLevel] + " Coins!";
        uiAchievedLevelName.text = MODECONSTANTS.levelNames[CONTROLLER.achievedLevel];
        uiSpriteNewAchieved.spriteName = "crown" + CONTROLLER.achievedLevel;
    }

    public void hideTheNewAchievementPopup()
    {
        obj_NewAchievement.SetActive(false);
    }

	public void showTheTutorialsPopup()
	{
		bool showPopup = true;
		// Only the key's presence matters. The first call shows the prompt and writes the key, and
		// every later call skips straight to the next page as if No had been pressed.
		bool istutorial = PlayerPrefs.HasKey ("showAgainTutorial");
		if(istutorial)
			showPopup = false;
		
		if( showPopup )
		{
			obj_TutorialPopup.SetActive(showPopup);
			PlayerPrefs.SetString("showAgainTutorial","False");
		}
		else
		{
				tutorialPopupNoClicked();		
		}
	}

	public void tutorialPopupYesClicked()
	{
		obj_TutorialPopup.SetActive(false);
		showTheTutorials();
		// Starting from the prompt shows only the forward skip button.
		objTutorialPanel.GetComponent<TutorialScript>().skipNextButton.SetActive(true);
		objTutorialPanel.GetComponent<TutorialScript>().skipPreviousButton.SetActive(false);
	}

	public void showAgainTutorialMsg()
	{
		obj_TutorialPopup.SetActive(false);
		// Popup type 3 makes actionToPopup close the tutorial and continue to board selection when
		// the message is dismissed. It also stops Escape from dismissing the message.
		GooglePlayRTMScript.popUpTypeIndex = 3;
		instance.obj_PopupScript.showThePopupByLabel("You can go to the 'HOW TO PLAY' section to access the tutorials again.");
	}

	public void tutorialPopupNoClicked()
	{
		obj_TutorialPopup.SetActive(false);
		if (MODECONSTANTS.isTwoPlayerGame) 
		{
						if (MODECONSTANTS.isOpenchallenge) 
						{
							instance.showTheOCBoardSelectionPage ();
						} 
						else 
						{
							instance.showTheCFBoardSelectionPage ();
						}
				} 
		else {
						// The single-player board page opens after a 0.3-second delay rather than
						// at once.
						Invoke ("showTheSPBoardSelectionPage", 0.3f);
			 }
	}

	public void showTheTutorials()
	{
		CONTROLLER.objPreviousPage = CONTROLLER.objCurrentPage;
		obj_TutorialPopup.SetActive (false);
		CONTROLLER.objCurrentPage.SetActive (false);

		objTutorialPanel.SetActive (true);
		objTutorialPanel.GetComponent<TutorialScript> ().initialStart ();

        // The panel slides in over 0.5 seconds, from one screen width to the right of its current
        // position back to that position.
        animScript.playTheAnimationByPosition(objTutorialPanel, new Vector3(objTutorialPanel.transform.localPosition.x + Screen.width, objTutorialPanel.transform.localPosition.y, objTutorialPanel.transform.localPosition.z), objTutorialPanel.transform.localPosition, 0.5f, UITweener.Method.EaseIn, UITweener.Style.Once, 0);
	}
    
    public void showTheSPBoardSelectionPage()
    {
		if(CONTROLLER.objCurrentPage != null)
		{
			CONTROLLER.objCurrentPage.SetActive (false);
		}
        // Selections are cleared, so although board 1 and goat-versus-tiger are set as defaults
        // below, OK stays disabled until the player taps both a board and a side.
        selectedBoardButton = null;
        selectedTeamButton = null;
		GooglePlayRTMScript.isPlayWithFakePlayer = false;

        obj_LandingPage.SetActive(false);
        obj_SP_BoardSelectionPage.SetActive(true);
        
        uiChooseBoardLabel.SetActive(true);
        uiPickAsideLabel.SetActive(true);

        // Found by scene path and disabled with its collider off; the selection handlers re-enable
        // it.
        GameObject okButton = GameObject.Find("03_SP_BoardSelectionPanel/Ok_Button");
		UIButton btn = okButton.GetComponent<UIButton> ();
		
		btn.SetState (UIButtonColor.State.Disabled, true);
		btn.gameObject.GetComponent<BoxCollider> ().enabled = false;

        GoatsAndTigers.selectedBoardIndex = 1;
        MODECONSTANTS.MY_TEAM = MODECONSTANTS.GOAT;
        MODECONSTANTS.YOUR_TEAM = MODECONSTANTS.TIGER;
        
        CONTROLLER.objCurrentPage = obj_SP_BoardSelectionPage;

		for (byte i = 0; i < 2; i++)
        {
			if(spBoardButton1 == null)
            			spBoardButton1 = obj_SP_BoardSelectionPage.transform.FindChild("TriangleMiniBoard_Button").GetComponent<UIButton>();

            spBoardButton1.transform.localScale = animScript.fromScale;
			
			if(spBoardButton2 == null)
						spBoardButton2 = obj_SP_BoardSelectionPage.transform.FindChild("TriangleBigBoard_Button").GetComponent<UIButton>();
			
			spBoardButton2.transform.localScale = animScript.fromScale;
			
			if(spBoardButton3 == null)
						spBoardButton3 = obj_SP_BoardSelectionPage.transform.FindChild("TriangleBoard_Button").GetComponent<UIButton>();
						spBoardButton3.transform.localScale = animScript.fromScale;
			
			if(spBoardButton4 == null)
						spBoardButton4 = obj_SP_BoardSelectionPage.transform.FindChild("SquareBoard_Button").GetComponent<UIButton>();
			
			spBoardButton4.transform.localScale = animScript.fromScale;

			if(spGoat == null)
						spGoat = obj_SP_BoardSelectionPage.transform.FindChild("Goat_Button").GetComponent<UIButton>();

			spGoat.transform.localScale = animScript.fromScale;

			if(spTiger == null)
						spTiger = obj_SP_BoardSelectionPage.transform.FindChild("Tiger_Button").GetComponent<UIButton>();
			
			spTiger.transform.localScale = animScript.fromScale;
        }
        
		// Buttons scale in in pairs after 0, 0.2 and 0.4 seconds. With 0.5-second tweens the last
		// pair ends at 0.9 seconds, before resetTheSPBoards runs at 1.3.
		animScript.playTheAnimationByScale (spBoardButton1.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
		animScript.playTheAnimationByScale (spBoardButton2.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
		animScript.playTheAnimationByScale (spBoardButton3.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0.2f);
		animScript.playTheAnimationByScale (spBoardButton4.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0.2f);
		animScript.playTheAnimationByScale (spGoat.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0.4f);
		animScript.playTheAnimationByScale (spTiger.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0.4f);

		Invoke ("resetTheSPBoards", 1.3f);
    }
    
    public void resetTheSPBoards()
    {
		// Only applies while the page is still open, snapping every board and side button to full
		// scale and visibility.
		if (obj_SP_BoardSelectionPage.activeSelf) 
		{
			for (byte i = 0; i < 2; i++)
			{
				spBoardButton1.gameObject.SetActive (true);
				spBoardButton1.transform.localScale = animScript.toScale;
				spBoardButton2.gameObject.SetActive (true);
				spBoardButton2.transform.localScale = animScript.toScale;
				spBoardButton3.gameObject.SetActive (true);
				spBoardButton3.transform.localScale = animScript.toScale;
				spBoardButton4.gameObject.SetActive (true);
				spBoardButton4.transform.localScale = animScript.toScale;
				spGoat.gameObject.SetActive (true);
				spGoat.transform.localScale = animScript.toScale;
				spTiger.gameObject.SetActive (true);
				spTiger.transform.localScale = animScript.toScale;
			}
		} 
    }

    public void actionsToSPBoardSelection ()
    {
		if (SoundController.instance != null) 
		{
			SoundController.instance.playButtonSnd ();
		}
        // The tapped button's tag is the board index passed to the game.
        int tempIndex = int.Parse(UICamera.selectedObject.tag);
		
		objGoatsAndTiger.setThisBoardAsSelected (tempIndex);
        
        selectedBoardButton = UICamera.selectedObject;

        // OK is enabled only once both a board and a team are chosen; a button already in the
        // normal state is left alone.
        if (selectedBoardButton != null && selectedTeamButton != null)
        {
            GameObject okButton = GameObject.Find("03_SP_BoardSelectionPanel/Ok_Button");

            UIButton btn = okButton.GetComponent<UIButton>();
            if (btn.state != UIButtonColor.State.Normal)
            {
                btn.SetState(UIButtonColor.State.Normal, true);
                btn.gameObject.GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    public void actionsToSPTeamSelection ()
    {
		if (SoundController.instance != null) 
		{
			SoundController.instance.playButtonSnd ();
		}
        int tempIndex = int.Parse(UICamera.selectedObject.tag);

        // The tag is compared with MODECONSTANTS.GOAT, and any other value selects tiger.
        if (tempIndex == MODECONSTANTS.GOAT)
            objGoatsAndTiger.setTheMyTeamAsGoat();
        else
            objGoatsAndTiger.setTheMyTeamAsTiger();
        
        selectedTeamButton = UICamera.selectedObject;

        if (selectedBoardButton != null && selectedTeamButton != null)
        {
            GameObject okButton = GameObject.Find("03_SP_BoardSelectionPanel/Ok_Button");

            UIButton btn = okButton.GetComponent<UIButton>();
            if (btn.state != UIButtonColor.State.Normal)
            {
                btn.SetState(UIButtonColor.State.Normal, true);
                btn.gameObject.GetComponent<BoxCollider>().enabled = true;
            }
        }

        
    }

    public void actionToSPStartGame()
    {
        // The toggles are unchecked only when both are set, and the recorded page is hidden before
        // the game starts.
        if (selectedBoardButton != null && selectedTeamButton != null)
        {
            selectedBoardButton.GetComponent<UIToggle>().value = false;
            selectedBoardButton.GetComponent<UIToggle>().Set(false);

            selectedTeamButton.GetComponent<UIToggle>().value = false;
            selectedTeamButton.GetComponent<UIToggle>().Set(false);
        }
        CONTROLLER.objCurrentPage.SetActive(false);
        objGoatsAndTiger.startTheGame();
    }

    public void actionsToMPBoardSelection()
    {
		if (SoundController.instance != null) 
		{
			SoundController.instance.playButtonSnd ();
		}
        int tempIndex = int.Parse(UICamera.selectedObject.tag);
        objGoatsAndTiger.setThisBoardAsSelected(tempIndex);

        // OK is enabled on the first pick only; later picks just change the board, because
        // selectedBoardButton is no longer null. The selection is stored after the check so that
        // the first tap is seen as the first.
        if (selectedBoardButton == null)
        {
            GameObject okButton = null;
            if (MODECONSTANTS.isOpenchallenge)
            {
                okButton = GameObject.Find("07_MP_OpenChallengePanel(BoardSelection)/Ok_Button");
            }
            else
            {
                okButton = GameObject.Find("13_MP_ChallengeAFriend(BoardSelection)/Ok_Button");
            }
            UIButton btn = okButton.GetComponent<UIButton>();

            if (btn.state != UIButtonColor.State.Normal)
            {
                btn.SetState(UIButtonColor.State.Normal, true);
                btn.gameObject.GetComponent<BoxCollider>().enabled = true;
            }
        }

		selectedBoardButton = UICamera.selectedObject;
    }
    
    public void actionsToMPTeamSelection()
    {
        // Ignored once the choice has been confirmed, that is, when the after-selection view is
        // shown. The tag is kept in tempSelectedTeamIndex and applied only by actionToMPStartGame.
        if (!obj_AfterSelectionInTosswinPage.activeSelf)
        {
				if (SoundController.instance != null) 
				{
						SoundController.instance.playButtonSnd ();
				}
            tempSelectedTeamIndex = int.Parse(UICamera.selectedObject.tag);

            if (selectedTeamButton == null)
            {
                
                if (okButtonInTossPage == null)
                {
                    GameObject okButton = GameObject.Find("09_MP_TossWinPagePanel/Ok_Button");
					okButtonInTossPage = okButton.GetComponent<UIButton> ();
                }
                okButtonInTossPage.gameObject.SetActive(true);

                if (okButtonInTossPage.state != UIButtonColor.State.Normal)
                {
                    okButtonInTossPage.SetState(UIButtonColor.State.Normal, true);
                    okButtonInTossPage.gameObject.GetComponent<BoxCollider>().enabled = true;
                }
            }
            selectedTeamButton = UICamera.selectedObject;
        }
    }

    public void actionToMPStartGame()
    {
        // Guarded by the after-selection view, so a second OK tap cannot apply the team again or
        // schedule a second start.
        if (!obj_AfterSelectionInTosswinPage.gameObject.activeSelf)
        {		
            obj_BeforeSelectionInTosswinPage.SetActive(false);
            obj_AfterSelectionInTosswinPage.SetActive(true);

            okButtonInTossPage.gameObject.SetActive(false);

            obj_GoatInTossWinPage.SetActive(false);
            obj_TigerInTossWinPage.SetActive(false);

            if (tempSelectedTeamIndex == MODECONSTANTS.GOAT)
            {
                obj_GoatInTossWinPage.SetActive(true);
                objGoatsAndTiger.setTheMyTeamAsGoat();
            }
            else
            {
                obj_TigerInTossWinPage.SetActive(true);
                objGoatsAndTiger.setTheMyTeamAsTiger();
            }

            // The game starts five seconds later. showTheLandingPage cancels this pending call if
            // the player leaves first.
            Invoke("actionToMPStartGameWithDelay", 5);
        }
    }
            
    public void actionToMPStartGameWithDelay()
    {
        objGoatsAndTiger.startTheGame();
    }
    
    public void showTheGoatInTossLosePage()
    {
        obj_EmptyInTossLosePage.SetActive (false);
        obj_GoatInTossLosePage.SetActive(true);
        obj_TigerInTossLosePage.SetActive(false);

        uiLoadingLableInTossLosePage.gameObject.SetActive(true);
        obj_GoatInTossLosePage.SetActive(true);
        obj_TigerInTossLosePage.SetActive(false);
    }
    
    public void showTheTigerInTossLosePage()
    {
        obj_EmptyInTossLosePage.SetActive (false);
        obj_GoatInTossLosePage.SetActive(false);
        obj_TigerInTossLosePage.SetActive(true);

        uiLoadingLableInTossLosePage.gameObject.SetActive(true);
        obj_GoatInTossLosePage.SetActive(false);
        obj_TigerInTossLosePage.SetActive(true);
    }

	IEnumerator LoadOppImage(string opponentImageURL) 
	{
		// A 4x4 placeholder texture is created, and LoadImageIntoTexture resizes it to the
		// downloaded image. On an error nothing is replaced, so the default photo set on the
		// connection page remains.
		Texture2D ProfilePic2D = new Texture2D (4, 4, TextureFormat.ARGB32, false);
		
		WWW www = new WWW(opponentImageURL);
		
		yield return www;
		if(www.isDone)
		{
			if(www.error == null || www.error == string.Empty)
			{
				www.LoadImageIntoTexture(ProfilePic2D);
				CONTROLLER.opponentImage = ProfilePic2D;
				oppImageInConnection.mainTexture = ProfilePic2D;
			}
		}
	}

    public void goToToss()
    {
        uiStartingGameTextInConnPage.gameObject.SetActive(true);
        // makeTheToss runs eight seconds after both bets are confirmed, while the starting text is
        // shown.
        Invoke("makeTheToss", 8);
    }

    public void checkAndGotoToss()
    {
        // Acts only while the connection page is open. With isOppIos set, names are sorted
        // ascending by pairwise swaps, so names[i] ends as the smallest of the rest. This side
        // takes tiger and tosses only if its profile name comes first; for example, {"b", "a"}
        // becomes {"a", "b"}, and only the player named "a" tosses.
        if (obj_ConnectionPage.activeSelf)
        {
            if (isOppIos)
            {
                string tempString = string.Empty;
                for (byte i = 0; i < instance.names.Length; i++)
                {
                    for (int j = (i + 1); j < instance.names.Length; j++)
                    {
                        if (instance.names[i].CompareTo(instance.names[j]) > -1)
                        {
                            tempString = instance.names[i];
                            instance.names[i] = instance.names[j];
                            instance.names[j] = tempString;
                        }
                    }
                }
                if (GooglePlayRTMScript.profileUserName.Equals(instance.names[0]))
                {
                    MODECONSTANTS.MY_TEAM = MODECONSTANTS.TIGER;
                    MODECONSTANTS.YOUR_TEAM = MODECONSTANTS.GOAT;

                    makeTheToss();
                }
            }
            else
            {
                // Without that flag this side always takes tiger and tosses; makeTheToss draws
                // only when MY_TEAM is tiger.
                MODECONSTANTS.MY_TEAM = MODECONSTANTS.TIGER;
                MODECONSTANTS.YOUR_TEAM = MODECONSTANTS.GOAT;

                makeTheToss();
            }
        }
        // Cleared whether or not the toss ran, so the next match does not see stale names.
        isOppIos = false;
        names = null;
    }

    public void showTheBetRaiseOptions()
    {
        // The waiting timer and connection text give way to the bet panel, and the OK button
        // becomes visible.
        googlePlayScript.stopTheTimer();
        googlePlayScript.waitingForConnectionTimerLabel.gameObject.SetActive(false);
        uiConnectionText.gameObject.SetActive(false);

		GameObject okButton = obj_ConnectionPage.transform.FindChild ("Ok_Button").gameObject;
		okButton.SetActive (true);

        objAfterConnectionMaking.SetActive(true);
        objYourRaise.SetActive(true);
        objOppRaise.SetActive(true);
        objYouConfirmedBet.SetActive(false);
        objOpponentConfirmedBet.SetActive(false);

        objDoyouwantraisegameloot.SetActive(true);
        
		// Both bets start at the selected board's initial bet, which is also the floor for
		// decreases. The tentative net balance is coins minus your bet; for example, 1000 coins
		// with an initial bet of 100 shows 900.
		MODECONSTANTS.tempYourBetCoinValue = MODECONSTANTS.INITIAL_BET [GoatsAndTigers.selectedBoardIndex];
		MODECONSTANTS.tempOppBetCoinValue = MODECONSTANTS.INITIAL_BET [GoatsAndTigers.selectedBoardIndex];

        lastRaisedBetValue = MODECONSTANTS.INITIAL_BET[GoatsAndTigers.selectedBoardIndex];

        MODECONSTANTS.tempYourNetCoinValue = long.Parse (CONTROLLER.coinsValue) - MODECONSTANTS.tempYourBetCoinValue;
        uiLabelYourTempNetCoinValue.text = string.Empty + MODECONSTANTS.tempYourNetCoinValue;

        uiLabelYourBetValue.text = string.Empty + MODECONSTANTS.tempYourBetCoinValue;
        uiLabelOppBetValue.text = string.Empty + MODECONSTANTS.tempOppBetCoinValue;

        raiseButton.gameObject.SetActive(true);
        enableTheRaiseButton();

        // The four coin sprites are cached on first use and set transparent each time, so they can
        // fade in again.
        if (coinsSprite == null)
        {
            coinsSprite = new UISprite[4];
        }

        for (byte i = 0; i < coinsSprite.Length; i++)
        {
            if (coinsSprite[i] == null)
            {
				coinsSprite[i] = objAvailableCoins.transform.FindChild ("coin" + i + "_sprite").GetComponent<UISprite> ();
            }
            coinsSprite[i].gameObject.SetActive(true);
            coinsSprite[i].alpha = 0;
        }
        
        // Your panel, the opponent panel, the raise button and the coin stack scale in at 0, 0.2,
        // 0.4 and 0.6 seconds.
        objYourRaise.transform.localScale = animScript.fromScale;
		animScript.playTheAnimationByScale (objYourRaise, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
        
        objOppRaise.transform.localScale = animScript.fromScale;
		animScript.playTheAnimationByScale (objOppRaise, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0.2f);
        
        raiseButton.transform.localScale = animScript.fromScale;
		animScript.playTheAnimationByScale (raiseButton.gameObject, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0.4f);
        
        objAvailableCoins.transform.localScale = animScript.fromScale;
		animScript.playTheAnimationByScale (objAvailableCoins, animScript.fromScale, animScript.toScale, 0.5f, UITweener.Method.EaseOut, UITweener.Style.Once, 0.6f);

        // Each coin fades in and moves from 120 units right and 180 up of its place back to that
        // place, starting at 1.2, 1.4, 1.6 and 1.8 seconds.
        for (byte i = 0; i < coinsSprite.Length; i++)
        {
			animScript.playTheAnimationByAlpha (coinsSprite [i].gameObject, coinsSprite [i].alpha, 1, 0.6f, UITweener.Method.EaseIn, UITweener.Style.Once, 1.2f + (i * 0.2f));
			animScript.playTheAnimationByPosition (coinsSprite [i].gameObject, new Vector3 (coinsSprite [i].transform.localPosition.x + 120, coinsSprite [i].transform.localPosition.y + 180, coinsSprite [i].transform.localPosition.z), coinsSprite [i].transform.localPosition, 0.6f, UITweener.Method.EaseIn, UITweener.Style.Once, 1.2f + (i * 0.2f));
        }

        // At 1.2 seconds the scaled elements are forced to full size; the last scale tween
        // (0.6-second delay plus 0.5 seconds) ends at 1.1 seconds.
        Invoke("resetTheAnimObjects", 1.2f);
    }


    public void resetTheAnimObjects()
    {
        objYourRaise.transform.localScale = animScript.toScale;
        objOppRaise.transform.localScale = animScript.toScale;
        raiseButton.transform.localScale = animScript.toScale;
        objAvailableCoins.transform.localScale = animScript.toScale;
    }   

    public void enableTheRaiseButton()
    {
        raiseButton.SetState(UIButtonColor.State.Normal, true);
        raiseButton.gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    public void disableTheRaiseButton()
    {
        // Disabling also turns the collider off, so taps are ignored rather than only shown greyed
        // out.
        raiseButton.SetState(UIButtonColor.State.Disabled, true);
        raiseButton.gameObject.GetComponent<BoxCollider>().enabled = false;
    }

    public void increaseTheBetValue()
    {
        // No changes are made after this player has confirmed. A raise of INCREMENT_VALUE needs
        // that many coins left in the tentative balance, and needs your bet to be less than
        // DIFFERENCE_VALUE above the opponent's. With an increment of 50 and a difference of 100,
        // bets of 200 against 200 go to 250 and 300, then stop.
        if (!isCompletdBet[0])
        {
            if (MODECONSTANTS.tempYourNetCoinValue >= MODECONSTANTS.INCREMENT_VALUE)
            {
					if( (MODECONSTANTS.tempYourBetCoinValue- MODECONSTANTS.tempOppBetCoinValue) < MODECONSTANTS.DIFFERENCE_VALUE )
					{
						if (SoundController.instance != null) {
										SoundController.instance.playButtonSnd ();
						}
                MODECONSTANTS.tempYourBetCoinValue += MODECONSTANTS.INCREMENT_VALUE;

                MODECONSTANTS.tempYourNetCoinValue -= MODECONSTANTS.INCREMENT_VALUE;
                
                uiLabelYourBetValue.text = string.Empty + MODECONSTANTS.tempYourBetCoinValue;
                uiLabelYourTempNetCoinValue.text = string.Empty + MODECONSTANTS.tempYourNetCoinValue;
                
                // Any change re-enables the raise button, which actionToRaiseButton disabled after
                // the last send.
                enableTheRaiseButton();
					}
            }
            else
            {
                // The popup appears only when coins run short; reaching the difference limit is
                // silent.
                obj_PopupScript.showThePopup("youDontHaveEnoughCoinsText");
            }
        }
        // Sent on every tap, even when the bet did not change.
        Analytics.gua.sendEventHit("Click", "Bet-Increment");
    }

    public void decreaseTheBetValue()
    {
        if (!isCompletdBet[0])
        {
            // Decreases stop at the board's initial bet and at lastRaisedBetValue, so an amount
            // already sent cannot be lowered. With an increment of 50, after sending 300 and
            // tapping up to 350, one step down to 300 is allowed but 250 is not.
            if (MODECONSTANTS.tempYourBetCoinValue > MODECONSTANTS.INITIAL_BET[GoatsAndTigers.selectedBoardIndex] && (MODECONSTANTS.tempYourBetCoinValue - MODECONSTANTS.INCREMENT_VALUE) >= lastRaisedBetValue)
            {
					if (SoundController.instance != null) {
									SoundController.instance.playButtonSnd ();
                    }
                
                MODECONSTANTS.tempYourBetCoinValue -= MODECONSTANTS.INCREMENT_VALUE;

                MODECONSTANTS.tempYourNetCoinValue += MODECONSTANTS.INCREMENT_VALUE;

                uiLabelYourBetValue.text = string.Empty + MODECONSTANTS.tempYourBetCoinValue;
                uiLabelYourTempNetCoinValue.text = string.Empty + MODECONSTANTS.tempYourNetCoinValue;

                enableTheRaiseButton();
            }
        }
        Analytics.gua.sendEventHit("Click", "Bet-Decrement");
    }

    public void actionToRaiseButton()
    {
        if (!isCompletdBet[0])
        {
			if (SoundController.instance != null) 
			{
				SoundController.instance.playButtonSnd ();
			}
            // The sent amount becomes the new floor for decreases and goes out as BET_VALUE:
            // followed by the amount, for example BET_VALUE:300.
            lastRaisedBetValue = MODECONSTANTS.tempYourBetCoinValue;
            string tempString = "BET_VALUE:" + MODECONSTANTS.tempYourBetCoinValue;
            
			GooglePlayRTMScript.sendTheData(tempString);
            
            disableTheRaiseButton();

            Analytics.gua.sendEventHit("Click", "Bet-Raise");

            // Against a simulated opponent that has not confirmed, Random.Range(0, 5) < 2 gives a
            // 2 in 5 chance of a counter-raise of 0, 25, 50 or 75 above your bet. Otherwise its
            // confirmation is scheduled 2 to 7 seconds later, because the int overload excludes 8.
            if (GooglePlayRTMScript.isPlayWithFakePlayer && !isCompletdBet[1] )
            {
                if (UnityEngine.Random.Range(0, 5) < 2)
                {
                    MODECONSTANTS.tempOppBetCoinValue = MODECONSTANTS.tempYourBetCoinValue + (UnityEngine.Random.Range(0, 4) * 25);
                    instance.uiLabelOppBetValue.text = string.Empty + MODECONSTANTS.tempOppBetCoinValue;
                }
                else if( !isCompletdBet[0] )
                {
                    Invoke("completeTheOppBet", (float)UnityEngine.Random.Range(2, 8));
                }
            }
        }
    }

    public void checkTheBetCompletedOrNot()
    {
        // Called from both confirmation paths; whichever comes second starts the toss countdown.
        if (isCompletdBet[0] && isCompletdBet[1])
        {
            goToToss();
        }
    }

    public void completeTheMyBet()
    {
        if (!isCompletdBet[0])
        {
            // The final amount is sent through actionToRaiseButton before isCompletdBet[0] is set,
            // because that method does nothing once the flag is true.
            lastRaisedBetValue = MODECONSTANTS.tempYourBetCoinValue;
            if (SoundController.instance != null) {
										SoundController.instance.playButtonSnd ();
            }
        
		actionToRaiseButton ();

		isCompletdBet [0] = true;
        
		raiseButton.gameObject.SetActive (false);
		objYourRaise.SetActive (false);
		GameObject okButton = obj_ConnectionPage.transform.FindChild ("Ok_Button").gameObject;
        okButton.SetActive(false);
        
		objYouConfirmedBet.SetActive (true);
        UILabel confirmedBetLabel = objYouConfirmedBet.transform.FindChild("finalBetValue").GetComponent<UILabel>();
        confirmedBetLabel.text = uiLabelYourBetValue.text;

		// BET_COMPLETED:1 tells the opponent that this side has confirmed. The local check follows
		// so the toss starts if the opponent had already confirmed.
		string tempString = "BET_COMPLETED:1";
		GooglePlayRTMScript.sendTheData (tempString);

		checkTheBetCompletedOrNot ();

		objDoyouwantraisegameloot.SetActive (false);

		// A simulated opponent may still raise by 0 to 75 (2 in 5 chance) and always confirms 2 to
		// 7 seconds later. completeTheOppBet ignores repeat calls, so an earlier scheduled
		// confirmation does not double up.
		if (GooglePlayRTMScript.isPlayWithFakePlayer && !isCompletdBet[1] )
		{
			if (UnityEngine.Random.Range(0, 5) < 2)
			{
				MODECONSTANTS.tempOppBetCoinValue = MODECONSTANTS.tempYourBetCoinValue + (UnityEngine.Random.Range(0, 4) * 25);
				instance.uiLabelOppBetValue.text = string.Empty + MODECONSTANTS.tempOppBetCoinValue;
			}
			Invoke("completeTheOppBet", (float)UnityEngine.Random.Range(2, 8));
		}
        }
    }

    public void completeTheOppBet()
    {
        // The opponent's currently displayed amount becomes its final bet label.
        if (!isCompletdBet[1])
        {
            if (SoundController.instance != null) {
										SoundController.instance.playButtonSnd ();
            }
        
		isCompletdBet [1] = true;

        objOppRaise.SetActive(false);
        objOpponentConfirmedBet.SetActive(true);

        UILabel confirmedBetLabel = objOpponentConfirmedBet.transform.FindChild("finalBetValue").GetComponent<UILabel>();
        confirmedBetLabel.text = uiLabelOppBetValue.text;

		checkTheBetCompletedOrNot ();
        }
    }

    public void makeTheToss()
    {
        // Runs only once the real-time room has loaded, or against a simulated opponent. Only the
        // tiger side draws: a value below 50 from 0 to 99 (a 50% chance), or any simulated match,
        // makes this side the winner, and the game object is sent the opposite outcome.
        if (GooglePlayRTMScript.GoogleRealTimeListener.m_roomLoaded || GooglePlayRTMScript.isPlayWithFakePlayer)
        {
            if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER)
            {
                int tempint = UnityEngine.Random.Range(0, 100);
                if (tempint < 50 || GooglePlayRTMScript.isPlayWithFakePlayer)
                {
                    instance.showTheTossPage(true);
                    instance.objGoatsAndTiger.sendTheTossResultAs(false);
                }
                else
                {
                    instance.showTheTossPage(false);
                    instance.objGoatsAndTiger.sendTheTossResultAs(true);
                }
            }
			
			// Player and opponent pictures are copied to the game screen whether or not this side
			// drew.
			objGoatsAndTiger.yourImage.mainTexture = CONTROLLER.playerImage;
			
			objGoatsAndTiger.oppoenentImage.mainTexture = CONTROLLER.opponentImage;
        }
    }

	public void LoadOpponentImage(string opponentImageURL)
	{
		// Runs on this MonoBehaviour, so the download stops if the menu object is deactivated.
		StartCoroutine (LoadOppImage(opponentImageURL));
	}

    public void actionToPopup()
    {
        // popUpTypeIndex is set before the popup opens (for example, 3 by showAgainTutorialMsg)
        // and decides what dismissing it does. Afterwards it is reset to -1 and the popup is
        // hidden in every case.
        switch (GooglePlayRTMScript.popUpTypeIndex)
        {
			// Type 0 during play goes home through the pause panel. From results it leaves the
			// room and, for two-player, hides play-again. From other non-landing pages it leaves
			// the room and returns to the board page of the current mode.
			case 0:
				if( obj_GamePlay.activeSelf )
				{
					objGoatsAndTiger.showTheHomeFromPausePanel();
				}
				else if( obj_ResultScreens.activeSelf )
				{
					if( MODECONSTANTS.isTwoPlayerGame )
					{
						instance.objGoatsAndTiger.hideThePlayAgainOption ();
					}
					GooglePlayRTMScript.leaveTheRoom ();
				}
                else if (!obj_LandingPage.activeSelf)
                {
                    GooglePlayRTMScript.leaveTheRoom();
					if( MODECONSTANTS.isOpenchallenge )
					{
											showTheOCBoardSelectionPage ();
					}
					else
					{
														isInChallengingPlsWait.SetActive (false);
														goBackFromConnectionPage ();
					}
                }
                break;
			
			// Type 1 checks the game's own result screen instead, and otherwise returns to the
			// landing page.
			case 1:
				if( obj_GamePlay.activeSelf )
				{
					objGoatsAndTiger.showTheHomeFromPausePanel();
				}
				else if( objGoatsAndTiger.obj_ResultScreens.activeSelf )
				{
								GooglePlayRTMScript.leaveTheRoom ();	
									objGoatsAndTiger.hideThePlayAgainOption ();
				}
				else
				{
								showTheLandingPage ();
				}
				break;
			
			case 2:
				showTheLandingPage();
				break;

			// Type 3 (the tutorial reminder) closes the tutorial and the current page, then
			// continues as if No had been chosen.
			case 3:
				objTutorialPanel.SetActive(false);
				if (CONTROLLER.objCurrentPage != null) 
				{
					CONTROLLER.objCurrentPage.SetActive (false);
				}
				instance.tutorialPopupNoClicked();
				break;
        }
        GooglePlayRTMScript.popUpTypeIndex = -1;
        obj_PopupScript.hideThePopup();
    }

    public IEnumerator initTheMatchInServer()
    {
        // Local progress is saved before any network call, so it is kept even when offline or when
        // the request fails.
        PlayerPrefs.SetString("xpValue", CONTROLLER.xpValue);
        PlayerPrefs.SetString("coinsValue", CONTROLLER.coinsValue);

        if (GooglePlayRTMScript.isSigned)
        {
            // Posts a MatchInit request with the opponent, board, side, the agreed bet, current xp
            // and coins, and the power-up flag as 1 or 0.
            WWWForm requestForm = new WWWForm();

            requestForm.AddField("action", "MatchInit");
            requestForm.AddField("userid", CONTROLLER.solviraUserID);
            requestForm.AddField("opponentid", CONTROLLER.matchInfo.opponentid);
            requestForm.AddField("board", CONTROLLER.matchInfo.board);
            requestForm.AddField("face", CONTROLLER.matchInfo.face);
            requestForm.AddField("betvalue", string.Empty + MODECONSTANTS.tempYourBetCoinValue);
            requestForm.AddField("xp", CONTROLLER.xpValue);
            requestForm.AddField("coins", CONTROLLER.coinsValue);
            requestForm.AddField("powerups", (MODECONSTANTS.isPowerUpPlay? "1": "0"));

            WWW _download = new WWW(CONTROLLER.PHPBaseURL, requestForm);
			
            yield return _download;

            // On a network error the coroutine ends here, and matchInfo stays set.
            if (!string.IsNullOrEmpty(_download.error))
			{
				yield break;
			}
            SimpleJSON.JSONNode _node = SimpleJSON.JSONNode.Parse(_download.text);
			
            // Status is compared as a string. A status of 1 clears matchInfo and refreshes the
            // in-game coins label from CONTROLLER.coinsValue.
            string status = (string)_node["MatchInit"]["status"];


            if (status.Equals("1"))
            {
                string coins = (string)_node["MatchInit"]["coins"];
                string xp = (string)_node["MatchInit"]["xp"];

                CONTROLLER.matchInfo = null;

                objGoatsAndTiger.uiLabelCoinsInGameScreen.text = CONTROLLER.coinsValue;
            }
        }
    }

    public IEnumerator submitTheMatchResultInServer()
    {
        PlayerPrefs.SetString("xpValue", CONTROLLER.xpValue);
        PlayerPrefs.SetString("coinsValue", CONTROLLER.coinsValue);

		// matchInfo.statistics is a pipe-separated list of counts, one per statistic index; for
		// example, "0|2|0|1" gives four entries. matchInfo must be set when this coroutine starts.
		string[] achievedStatistics = CONTROLLER.matchInfo.statistics.Split ("|" [0]);

		StatisticsListItemInResultPage script = null;
		GameObject _go = null;

		// Waits half a second before listing results, then adds the items 0.2 seconds apart.
		yield return new WaitForSeconds(0.5f);


		// Two-player results go into the multiplayer grid and single-player results into the
		// single-player grid, and the grid is repositioned after each item.
		if (MODECONSTANTS.isTwoPlayerGame) {
			
			int index = 0;
			for (byte i = 0; i < achievedStatistics.Length; i++) 
			{

				// Entry i with a count above 0 adds an item with sprite statisticsResultItem<i>
				// and value COINVALUE_STATISTICS_EXTRA[i]; for "0|2|0|1", items 1 and 3 are added.
				// A non-numeric entry throws.
				if( int.Parse(achievedStatistics[i]) > 0 )
				{
					
					yield return new WaitForSeconds(0.2f);
							_go = null;
												if (MODECONSTANTS.isTwoPlayerGame) {
																	_go = NGUITools.AddChild (objGoatsAndTiger.resultMPAchievedGrid.gameObject, objGoatsAndTiger.resultAchievedItemPrefab);
												} else {
																	_go = NGUITools.AddChild (objGoatsAndTiger.resultSPAchievedGrid.gameObject, objGoatsAndTiger.resultAchievedItemPrefab);
												}
					
							_go.name = "Statistics" + i;
		
											script = null;
											script = _go.GetComponent<StatisticsListItemInResultPage> ();
											script.name.spriteName = "statisticsResultItem" + i;
											script.value.text = MODECONSTANTS.COINVALUE_STATISTICS_EXTRA [i].ToString ();
											
							objGoatsAndTiger.resultMPAchievedGrid.repositionNow = true;
				}
			}
			
	
		}
		else {
			
			for (byte i = 0; i < achievedStatistics.Length; i++) 
			{
				
				if( int.Parse(achievedStatistics[i]) > 0 )
				{
					
					yield return new WaitForSeconds(0.2f);
					
							_go = null;
													if (MODECONSTANTS.isTwoPlayerGame) {
																		_go = NGUITools.AddChild (objGoatsAndTiger.resultSPAchievedGrid.gameObject, objGoatsAndTiger.resultAchievedItemPrefab);
													} else {
																		_go = NGUITools.AddChild (objGoatsAndTiger.resultSPAchievedGrid.gameObject, objGoatsAndTiger.resultAchievedItemPrefab);
													}
							_go.name = "Statistics" + i;

					script = null;
							script = _go.GetComponent<StatisticsListItemInResultPage> ();
							script.name.spriteName = "statisticsResultItem" + i;
							script.value.text = MODECONSTANTS.COINVALUE_STATISTICS_EXTRA [i].ToString ();
							
						objGoatsAndTiger.resultSPAchievedGrid.repositionNow = true;
				}
			}
		}

		// Score and xp are submitted, and a MatchSync request is posted, only when online and
		// signed in.
		if ( isInternet() && GooglePlayRTMScript.isSigned )
		{
			googlePlayScript.submitTheScore ();
			googlePlayScript.submitTheXpToAchievements ();

			WWWForm requestForm = new WWWForm();
			
			
			requestForm.AddField("action", "MatchSync");
			requestForm.AddField("userid", CONTROLLER.solviraUserID);
			requestForm.AddField("opponentid", CONTROLLER.matchInfo.opponentid);
			requestForm.AddField("result", CONTROLLER.matchInfo.result);
			requestForm.AddField("board", CONTROLLER.matchInfo.board);
			requestForm.AddField("face", CONTROLLER.matchInfo.face);
			requestForm.AddField("statistics", CONTROLLER.matchInfo.statistics);
			requestForm.AddField("xp", CONTROLLER.xpValue);
			requestForm.AddField("coins", CONTROLLER.coinsValue);
			
			// boardxp carries the xp of the selected board for indexes 0 to 3; any other index
			// sends no boardxp field.
			switch( GoatsAndTigers.selectedBoardIndex)
			{
					case 0:
						requestForm.AddField("boardxp", string.Empty+CONTROLLER.board1XPValue);
						break;
					case 1:
						requestForm.AddField("boardxp", string.Empty+CONTROLLER.board2XPValue);
						break;
					case 2:
						requestForm.AddField("boardxp", string.Empty+CONTROLLER.board3XPValue);
						break;
					case 3:
						requestForm.AddField("boardxp", string.Empty+CONTROLLER.board4XPValue);
						break;
			}
			
			WWW _download = new WWW(CONTROLLER.PHPBaseURL, requestForm);
			
			yield return _download;
			if (string.IsNullOrEmpty(_download.error))
			{
					SimpleJSON.JSONNode _node = SimpleJSON.JSONNode.Parse(_download.text);
					
					string status = (string)_node["MatchSync"]["status"];
					
					// Status 1 clears matchInfo. Leaderboard data is refreshed afterwards whatever
					// the outcome.
					if (status.Equals("1"))
					{
						CONTROLLER.matchInfo = null;
					}
			}

			googlePlayScript.getTheMyScoreAndRank ();
			googlePlayScript.getTheLBdataToLandingPage ();
		}
    }

	public void submitThePowerUpUsed(int usedPowerUpIndex)
	{
				// Runs only when online and signed in. The cost is read from powerUpsCoinValue at
				// the power-up's row and the column given by BoardProperties.noofpowerup for it,
				// then subtracted from the string coin value; for example, 500 coins and a cost of
				// 40 leave "460".
				if (isInternet () && GooglePlayRTMScript.isSigned) {
								CONTROLLER.coinsValue = string.Empty + (long.Parse (CONTROLLER.coinsValue) - MODECONSTANTS.powerUpsCoinValue [usedPowerUpIndex, BoardProperties.noofpowerup [usedPowerUpIndex]]);
								objGoatsAndTiger.uiLabelCoinsInGameScreen.text = CONTROLLER.coinsValue;
								animLabel.gameObject.SetActive (true);
								Color tempColor = animLabel.color;
								tempColor.a = 1.0f;
								animLabel.color = tempColor;
								// The floating label shows the cost with a minus sign.
								animLabel.text = "-"+MODECONSTANTS.powerUpsCoinValue [usedPowerUpIndex, BoardProperties.noofpowerup [usedPowerUpIndex]];
				
								// The label starts at the used power-up's button and drifts toward
								// the upper middle of the screen over three seconds. Screen.height
								// >> 1 is half the height, for example 540 for 1080, and index 0
								// stops 100 lower. Indexes without a case leave the label where it
								// last was.
								switch( usedPowerUpIndex )
								{
											case 0:
												animLabel.transform.position = objGoatsAndTiger.objBuyGoatButton.transform.position;
												animScript.playTheAnimationByPosition (animLabel.gameObject, objGoatsAndTiger.objBuyGoatButton.transform.localPosition, new Vector3 (0, (Screen.height >> 1)-100, animLabel.transform.localPosition.z), 3.0f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
												break;
											
											case 1:
												animLabel.transform.position = objGoatsAndTiger.objLeapTigerButton.transform.position;
												animScript.playTheAnimationByPosition (animLabel.gameObject, objGoatsAndTiger.objLeapTigerButton.transform.localPosition, new Vector3 (0, Screen.height >> 1, animLabel.transform.localPosition.z), 3.0f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
												break;
											
											case 3:
												animLabel.transform.position = objGoatsAndTiger.objTimeExtnButton.transform.position;
												animScript.playTheAnimationByPosition (animLabel.gameObject, objGoatsAndTiger.objTimeExtnButton.transform.localPosition, new Vector3 (0, Screen.height >> 1, animLabel.transform.localPosition.z), 3.0f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
												break;
											
											case 4:
												animLabel.transform.localPosition = objGoatsAndTiger.objHintButton.transform.localPosition;
												animScript.playTheAnimationByPosition (animLabel.gameObject, objGoatsAndTiger.objHintButton.transform.localPosition, new Vector3 (0, Screen.height >> 1, animLabel.transform.localPosition.z), 3.0f, UITweener.Method.EaseOut, UITweener.Style.Once, 0);
												break;
								}
								
								// Alpha is set back to 1 and faded to 0 over the same three
								// seconds as the move.
								tempColor.a = 1.0f;
								animLabel.color = tempColor;
								animScript.playTheAnimationByAlpha (animLabel.gameObject, 1, 0, 3.0f, UITweener.Method.EaseIn, UITweener.Style.Once, 0);
								
								// After the local deduction, the real-time script is asked to
								// update the current coins and xp, then the star shine plays.
								googlePlayScript.updateTheCurrentCoinsAndXp ();

								animScript.showTheStarShineAnim(1,0);
						}
	}
}
