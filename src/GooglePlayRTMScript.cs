/*
 * Connects the player to Google Play Games: sign-in, a login post to the game server that returns
 * the server's user id, xp and coins, the leaderboards and level achievements, and two-player
 * real-time matches. A quick match, the invitation screen and an accepted invitation all use the
 * one GoogleRealTimeListener, whose callbacks pick the teams, pass received messages to the board
 * and end the match when the opponent goes. Much of the state is static and shared with MainMenu
 * and the board: isSigned, isPlayWithFakePlayer, popUpTypeIndex, timer and m_roomLoaded.
 * StartConnectionTimer counts the wait down. When it runs out with no room, an open challenge goes
 * on against a fake player on this device, and any other wait ends with a popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using UnityEngine.SocialPlatforms;

using GooglePlayGames;

public class GooglePlayRTMScript : MonoBehaviour
{
	/// <summary>
	/// Set only by a successful sign-in and cleared by sign-out. While it is true signIn returns at
	/// once, and loginToTheServer drops an answer that arrives after it turned false.
	/// </summary>
	public static bool isSigned;
	public static string profileUserName = string.Empty;

	/// <summary>
	/// True once a timed-out open challenge has become a match against a fake player. While it is
	/// set, sendTheData sends nothing and a pause cancels the fake player's pending invokes instead
	/// of leaving a room.
	/// </summary>
	public static bool isPlayWithFakePlayer;
	public static bool isFromSignedPopup;
	/// <summary>
	/// Set before a full-screen ad. The next pause reads it, clears it and leaves the match alone.
	/// </summary>
	public static bool isPausedAtFullAd;
	// -1 no popup, 0 the opponent is gone (back to the boards, or no play again), 1 the match could not be made, 3 the tutorial note
	public static int popUpTypeIndex = -1;
	/// <summary>
	/// Seconds left on the connection or invitation wait. StartConnectionTimer takes one off each
	/// second and shows it, and the wait ends when it reaches 0.
	/// </summary>
	public static int timer = 60;

	public SignInPopupScript signInPopupScript;
	public SignInPowerupsPopupScript signinPowerupsPopupScript;
	public LandingLeaderBoardScript landingLeaderBoard;

	public UILabel waitingForConnectionTimerLabel;
	public UILabel waitingForInviationTimerLabel;
	public UILabel bonusValueLabel;

	/// <summary>
	/// The one listener given to every room this script creates or joins, so all room callbacks
	/// land in GoogleRealTimeListener.
	/// </summary>
	public GoogleRealTimeListener listener = new GoogleRealTimeListener ();

	/// <summary>
	/// The invitation on show. While one is held, any further invitation is declined at once, so
	/// only one card shows at a time.
	/// </summary>
	Invitation pendingInvitation;
	/// <summary>
	/// The last rank seen on the xp leaderboard. 0 means none yet, so the first load after sign-in
	/// never blinks the rank note.
	/// </summary>
	int lastRank;

	string[] fakePlayerNames = { "Arjun", "Priya", "Rahul", "Kavya", "Vikram", "Ananya", "Rohan", "Meera" };

	void Awake ()
	{
		bonusValueLabel.text = string.Empty;
	}

	#region SignIn

	/// <summary>
	/// A sign-in from the button goes ahead only when MainMenu's internet check passes.
	/// </summary>
	public void actionToSignInButton ()
	{
		if (MainMenu.instance.checkTheInternet ()) 
		{
			signIn ();
		}
	}

	public void signIn ()
	{
		if (isSigned)
			return;

		// The callback runs once the platform answers. On failure nothing changes, so the player
		// stays signed out and can try again.
		PlayGamesPlatform.Instance.Authenticate ((bool success) => {
			if (!success)
			{
				Debug.Log ("=====Google Play sign-in failed=====");
				return;
			}
			isSigned = true;
			profileUserName = PlayGamesPlatform.Instance.localUser.userName;
			CONTROLLER.username = profileUserName;
			landingLeaderBoard.myName.text = profileUserName;

			// From here on, friends' invitations reach OnInvitationReceived.
			PlayGamesPlatform.Instance.RegisterInvitationDelegate (OnInvitationReceived);

			StartCoroutine (loginToTheServer ());

			// A sign-in asked for by a popup closes that popup. From the sign-in popup the
			// single-player flow goes on; from the power-ups popup its no-button path runs.
			if (isFromSignedPopup && signInPopupScript.gameObject.activeSelf)
			{
				signInPopupScript.hideTheSignInPopup ();
				MainMenu.instance.actionToSinglePlayer ();
			}
			else if (MainMenu.instance.obj_PowerupsPanel.activeSelf && signinPowerupsPopupScript.gameObject.activeSelf)
			{
				signinPowerupsPopupScript.noButtonClicked ();
			}
		});
	}

	/// <summary>
	/// Posts the Google user id, name and local xp and coins. On status "1" the server's user id,
	/// xp and coins replace the local ones and are saved, and the level, rank, landing leaderboard
	/// and share-coins notice are refreshed.
	/// </summary>
	IEnumerator loginToTheServer ()
	{
		WWWForm requestForm = new WWWForm ();
		requestForm.AddField ("action", "Login");
		requestForm.AddField ("gid", PlayGamesPlatform.Instance.localUser.id);
		requestForm.AddField ("name", profileUserName);
		requestForm.AddField ("xp", CONTROLLER.xpValue);
		requestForm.AddField ("coins", CONTROLLER.coinsValue);

		WWW _download = new WWW (CONTROLLER.PHPBaseURL, requestForm);
		yield return _download;

		// A network error, or a sign-out while the request was out, leaves the local values as
		// they are.
		if (!string.IsNullOrEmpty (_download.error) || !isSigned)
		{
			yield break;
		}
		SimpleJSON.JSONNode _node = SimpleJSON.JSONNode.Parse (_download.text);

		// The answer sits under "Login", as in
		// {"Login":{"status":"1","userid":...,"xp":...,"coins":...}}. Any other status changes
		// nothing.
		string status = (string)_node["Login"]["status"];
		if (status.Equals ("1"))
		{
			CONTROLLER.solviraUserID = (string)_node["Login"]["userid"];
			PlayerPrefs.SetString (CONTROLLER.kSolviraUserIDKey, CONTROLLER.solviraUserID);

			CONTROLLER.xpValue = (string)_node["Login"]["xp"];
			CONTROLLER.coinsValue = (string)_node["Login"]["coins"];
			CONTROLLER.achievedLevel = MainMenu.instance.findTheAchievedLevel ();
			updateTheCurrentCoinsAndXp ();
			findAndSetTheAchievementLevel ();

			getTheMyScoreAndRank ();
			getTheLBdataToLandingPage ();
			// Stopping the notice coroutine first keeps a repeated login from running two copies
			// of it.
			MainMenu.instance.StopCoroutine ("LoadShareCoinsNotification");
			MainMenu.instance.StartCoroutine ("LoadShareCoinsNotification");
		}
	}

	/// <summary>
	/// Leaves any room, then sets every sign-in value back to signed out: the server user id goes
	/// back to "0" and its saved key is removed.
	/// </summary>
	public void actionToSignOutButton ()
	{
		leaveTheRoom ();
		PlayGamesPlatform.Instance.SignOut ();

		isSigned = false;
		profileUserName = string.Empty;
		CONTROLLER.username = null;
		CONTROLLER.solviraUserID = "0";
		PlayerPrefs.DeleteKey (CONTROLLER.kSolviraUserIDKey);

		// Resetting to 0 keeps the next sign-in's first rank from counting as a rise.
		lastRank = 0;
		landingLeaderBoard.myName.text = string.Empty;
		landingLeaderBoard.myRank.text = string.Empty;
		landingLeaderBoard.rankInfoIcon.SetActive (false);
		for (int i = 0; i < landingLeaderBoard.names.Length; i++)
		{
			landingLeaderBoard.names[i].text = string.Empty;
		}
	}

	#endregion

	#region LeaderBoards & Achievements

	/// <summary>
	/// Reports the total xp to the most-xp leaderboard, and the xp of the board being played to
	/// that board's leaderboard. Results are only logged.
	/// </summary>
	public void submitTheScore ()
	{
		PlayGamesPlatform.Instance.ReportScore (long.Parse (CONTROLLER.xpValue), CONTROLLER.LEADERBOARD_MOSTXP_ID, (bool success) => {
			Debug.Log ("=====submitTheScore MostXp=====" + success);
		});

		long boardXp = 0;
		string boardId = null;
		switch (GoatsAndTigers.selectedBoardIndex)
		{
			case 0:
				boardXp = CONTROLLER.board1XPValue;
				boardId = CONTROLLER.LEADERBOARD_BOARD1_ID;
				break;
			case 1:
				boardXp = CONTROLLER.board2XPValue;
				boardId = CONTROLLER.LEADERBOARD_BOARD2_ID;
				break;
			case 2:
				boardXp = CONTROLLER.board3XPValue;
				boardId = CONTROLLER.LEADERBOARD_BOARD3_ID;
				break;
			case 3:
				boardXp = CONTROLLER.board4XPValue;
				boardId = CONTROLLER.LEADERBOARD_BOARD4_ID;
				break;
		}
		// Board indices other than 0 to 3 have no leaderboard, so for them only the total is
		// reported.
		if (boardId != null)
		{
			PlayGamesPlatform.Instance.ReportScore (boardXp, boardId, (bool success) => {
				Debug.Log ("=====submitTheScore Board=====" + success);
			});
		}
	}

	/// <summary>
	/// Each achievement is a level: its progress is the xp against the level's total. A level reached
	/// for the first time pays its coins and shows the new achievement popup.
	/// </summary>
	public void submitTheXpToAchievements ()
	{
		string[] achievementIds = { CONTROLLER.ACHIEVEMENT_0, CONTROLLER.ACHIEVEMENT_1, CONTROLLER.ACHIEVEMENT_2, CONTROLLER.ACHIEVEMENT_3,
									CONTROLLER.ACHIEVEMENT_4, CONTROLLER.ACHIEVEMENT_5, CONTROLLER.ACHIEVEMENT_6, CONTROLLER.ACHIEVEMENT_7 };
		long xp = long.Parse (CONTROLLER.xpValue);
		long levelXp = 0;
		// The limits add up, so each level's total is its own limit plus all those below it. With
		// limits of 100 and 200, 150 xp gives the first achievement 100 percent and the second 150
		// * 100 / 300 = 50 percent. The loop stops at the shorter of the two arrays.
		for (byte i = 0; i < MODECONSTANTS.ACHIEVEMENT_LEVEL_LIMIT.Length && i < achievementIds.Length; i++)
		{
			levelXp += MODECONSTANTS.ACHIEVEMENT_LEVEL_LIMIT[i];
			// Math.Min caps progress at 100 once the xp passes a level's total.
			PlayGamesPlatform.Instance.ReportProgress (achievementIds[i], Math.Min (100.0, xp * 100.0 / levelXp), (bool success) => {});
		}

		// Only a rise above the stored level pays: the level's coin value is added to the coins
		// and saved, and the popup is shown. An equal or lower level pays nothing, so each level
		// pays once.
		byte level = MainMenu.instance.findTheAchievedLevel ();
		if (level > CONTROLLER.achievedLevel)
		{
			CONTROLLER.achievedLevel = level;
			CONTROLLER.tempNewAchievementCoinValue = MODECONSTANTS.COINVALUE_NEW_ACHIEVEMENT[level];
			CONTROLLER.coinsValue = string.Empty + (long.Parse (CONTROLLER.coinsValue) + CONTROLLER.tempNewAchievementCoinValue);
			updateTheCurrentCoinsAndXp ();
			MainMenu.instance.showTheNewAchievementPopup ();
		}
	}

	/// <summary>
	/// Loads the most-xp scores and finds the local player's row by user id to show the rank. If
	/// the player is not among the loaded scores, the rank label keeps its old text.
	/// </summary>
	public void getTheMyScoreAndRank ()
	{
		PlayGamesPlatform.Instance.LoadScores (CONTROLLER.LEADERBOARD_MOSTXP_ID, (IScore[] scores) => {
			landingLeaderBoard.myName.text = profileUserName;
			foreach (IScore score in scores)
			{
				if (score.userID == PlayGamesPlatform.Instance.localUser.id)
				{
					landingLeaderBoard.myRank.text = string.Empty + score.rank;
					landingLeaderBoard.rankInfoIcon.SetActive (true);
					// A smaller rank number is a better place, so the note blinks only when the
					// player has moved up since the last known rank.
					if (lastRank > 0 && score.rank < lastRank)
					{
						landingLeaderBoard.blinkTheRankNote ();
					}
					lastRank = score.rank;
				}
			}
		});
	}

	/// <summary>
	/// Fills the landing rows in order as "rank. name - value XP". Rows beyond the loaded scores
	/// are blanked.
	/// </summary>
	public void getTheLBdataToLandingPage ()
	{
		PlayGamesPlatform.Instance.LoadScores (CONTROLLER.LEADERBOARD_MOSTXP_ID, (IScore[] scores) => {
			for (int i = 0; i < landingLeaderBoard.names.Length; i++)
			{
				if (i < scores.Length)
				{
					landingLeaderBoard.names[i].text = scores[i].rank + ". " + scores[i].userName + " - " + scores[i].value + " XP";
				}
				else
				{
					landingLeaderBoard.names[i].text = string.Empty;
				}
			}
		});
	}

	public void showTheGooglePlayLeaderBoardUI ()
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI ();
	}

	/// <summary>
	/// Shows the name, the crown sprite ("crown" + level) and the xp for the level MainMenu works
	/// out from the xp.
	/// </summary>
	public void findAndSetTheAchievementLevel ()
	{
		byte level = MainMenu.instance.findTheAchievedLevel ();
		landingLeaderBoard.myLevelName.text = MODECONSTANTS.levelNames[level];
		landingLeaderBoard.myLevelSprite.spriteName = "crown" + level;
		landingLeaderBoard.myXp.text = CONTROLLER.xpValue;
	}

	/// <summary>
	/// Saves xp and coins under "xpValue" and "coinsValue", and puts them on the landing labels
	/// when those labels exist.
	/// </summary>
	public void updateTheCurrentCoinsAndXp ()
	{
		PlayerPrefs.SetString ("xpValue", CONTROLLER.xpValue);
		PlayerPrefs.SetString ("coinsValue", CONTROLLER.coinsValue);

		if (MainMenu.instance.uiLabelPlayerXpValueInLandPage != null)
		{
			MainMenu.instance.uiLabelPlayerXpValueInLandPage.text = CONTROLLER.xpValue;
		}
		if (MainMenu.instance.uiLabelPlayerCoinsValueInLandPage != null)
		{
			MainMenu.instance.uiLabelPlayerCoinsValueInLandPage.text = CONTROLLER.coinsValue;
		}
	}

	#endregion

	#region RealTime Multiplayer

	// The variant keeps players of one board and one power-up choice together: 1 + board * 2 + powerups.
	uint variantOfTheGame ()
	{
		// With board index 2 and power-ups on, 1 + 2 * 2 + 1 = 6. OnInvitationReceived turns this
		// back into the board and power-up choice.
		return (uint)(1 + GoatsAndTigers.selectedBoardIndex * 2 + (MODECONSTANTS.isPowerUpPlay ? 1 : 0));
	}

	/// <summary>
	/// Both ways of making a room ask for exactly one opponent and clear m_roomLoaded, so the wait
	/// starts from not connected.
	/// </summary>
	public void CreateQuickMatch ()
	{
		GoogleRealTimeListener.m_roomLoaded = false;
		PlayGamesPlatform.Instance.RealTime.CreateQuickGame (1, 1, variantOfTheGame (), listener);
	}

	public void CreateWithInvitationScreen ()
	{
		GoogleRealTimeListener.m_roomLoaded = false;
		PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen (1, 1, variantOfTheGame (), listener);
	}

	/// <summary>
	/// Takes a friend's invitation: the board and power-up choice come back out of its variant, and
	/// MainMenu shows the invitation card with the inviter's name.
	/// </summary>
	void OnInvitationReceived (Invitation invitation, bool shouldAutoAccept)
	{
		if (pendingInvitation != null)
		{
			PlayGamesPlatform.Instance.RealTime.DeclineInvitation (invitation.InvitationId);
			return;
		}
		pendingInvitation = invitation;
		// For variant 6: 6 - 1 = 5, 5 / 2 = board 2, and 5 % 2 = 1, so power-ups are on.
		int variant = (int)invitation.Variant - 1;
		MainMenu.instance.showTheInvitationCardPage (variant / 2, invitation.Inviter.DisplayName, (variant % 2) == 1);
	}

	// The accept button of the invitation card.
	public void acceptInvitation ()
	{
		// Nothing happens without a held invitation, so a second tap does not accept twice.
		if (pendingInvitation != null)
		{
			stopTheTimer ();
			string invitationId = pendingInvitation.InvitationId;
			// Cleared before accepting, so a later invitation can be held again.
			pendingInvitation = null;

			// An accepted invitation is a friend's match, so if the wait runs out it ends with a
			// popup rather than a fake player.
			MODECONSTANTS.isOpenchallenge = false;
			GoogleRealTimeListener.m_roomLoaded = false;
			PlayGamesPlatform.Instance.RealTime.AcceptInvitation (invitationId, listener);
		}
	}

	/// <summary>
	/// Stops the wait even when no invitation is held, then goes back to the landing page. The
	/// timer runs out into here while the invitation page is open.
	/// </summary>
	public void declineInvitation ()
	{
		stopTheTimer ();
		if (pendingInvitation != null)
		{
			PlayGamesPlatform.Instance.RealTime.DeclineInvitation (pendingInvitation.InvitationId);
			pendingInvitation = null;
		}
		MainMenu.instance.obj_InvitePage.SetActive (false);
		MainMenu.instance.showTheLandingPage ();
	}

	public static void sendTheData (string data)
	{
		// Nothing goes out in a match against the fake player: it is played on this device.
		if (isPlayWithFakePlayer)
			return;
		// Sent reliably to every other participant as UTF-8, and decoded in
		// OnRealTimeMessageReceived.
		PlayGamesPlatform.Instance.RealTime.SendMessageToAll (true, Encoding.UTF8.GetBytes (data));
	}

	public static void sendTheChatMsg (string msg)
	{
		// The receiver strips the five-character "CHAT:" prefix and shows the rest. Any message
		// without it is read as game data.
		sendTheData ("CHAT:" + msg);
	}

	public static void leaveTheRoom ()
	{
		PlayGamesPlatform.Instance.RealTime.LeaveRoom ();
	}

	/// <summary>
	/// Stops the countdown by its coroutine name.
	/// </summary>
	public void stopTheTimer ()
	{
		StopCoroutine ("StartConnectionTimer");
	}

	/// <summary>
	/// The label that counts down belongs to the invitation page when that page is open, otherwise
	/// to the connection page.
	/// </summary>
	IEnumerator StartConnectionTimer ()
	{
		while (timer > 0)
		{
			yield return new WaitForSeconds (1);
			timer--;
			if (MainMenu.instance.obj_InvitePage.activeSelf)
			{
				waitingForInviationTimerLabel.text = string.Empty + timer;
			}
			else
			{
				waitingForConnectionTimerLabel.text = string.Empty + timer;
			}
		}

		// When time is up, the open page decides. An invitation is declined. A connection still
		// without a room becomes a fake-player match if it is an open challenge; otherwise the
		// room is left with popup type 0.
		if (MainMenu.instance.obj_InvitePage.activeSelf)
		{
			declineInvitation ();
		}
		else if (MainMenu.instance.obj_ConnectionPage.activeSelf && !GoogleRealTimeListener.m_roomLoaded)
		{
			if (MODECONSTANTS.isOpenchallenge)
			{
				startTheMatchWithFakePlayer ();
			}
			else
			{
				leaveTheRoom ();
				popUpTypeIndex = 0;
				MainMenu.instance.obj_PopupScript.showThePopupByLabel ("Your friend did not join the game.");
			}
		}
	}

	// No one joined in time: the match goes on against a fake player, whose side the board's AI plays.
	void startTheMatchWithFakePlayer ()
	{
		// The room being searched for is left first, and from here on sendTheData sends nothing.
		leaveTheRoom ();
		isPlayWithFakePlayer = true;

		// Random.Range with int bounds excludes the upper bound, so any of the listed names can be
		// picked.
		CONTROLLER.opponentName = fakePlayerNames[UnityEngine.Random.Range (0, fakePlayerNames.Length)];
		MainMenu.instance.oppNameInConnection.text = CONTROLLER.opponentName;

		// This side makes the toss (MainMenu.makeTheToss tosses for the tiger side only) and wins it.
		MODECONSTANTS.MY_TEAM = MODECONSTANTS.TIGER;
		MODECONSTANTS.YOUR_TEAM = MODECONSTANTS.GOAT;
		MODECONSTANTS.isHeMakeToss = false;

		MainMenu.instance.showTheBetRaiseOptions ();
	}

	/// <summary>
	/// Only the move into the background counts; a resume does nothing.
	/// </summary>
	public void OnApplicationPause (bool pauseStatus)
	{
		if (!pauseStatus)
			return;

		// The full screen ad pauses the game without leaving the match.
		if (isPausedAtFullAd)
		{
			isPausedAtFullAd = false;
			return;
		}

		// A pause drops the fake player's scheduled bet, toss and chat, so none of them fires
		// after the return. A real match with its room loaded is left instead, with a disconnect
		// popup of type 0.
		if (isPlayWithFakePlayer)
		{
			// The fake player goes away with what it was about to do.
			MainMenu.instance.CancelInvoke ("completeTheOppBet");
			MainMenu.instance.CancelInvoke ("makeTheToss");
			MainMenu.instance.objGoatsAndTiger.CancelInvoke ("sendTheFakePlayerChatMsg");
		}
		else if (GoogleRealTimeListener.m_roomLoaded)
		{
			popUpTypeIndex = 0;
			leaveTheRoom ();
			MainMenu.instance.obj_PopupScript.showThePopupByLabel ("You have been disconnected from the game.");
		}
	}

	/// <summary>
	/// Receives the room callbacks of Google Play real-time play and reaches the UI through
	/// MainMenu.instance.
	/// </summary>
	public class GoogleRealTimeListener : RealTimeMultiplayerListener
	{
		/// <summary>
		/// True only from a successful connection until the room is left or setup fails. The timer,
		/// the pause handling and opponentLeft read it.
		/// </summary>
		public static bool m_roomLoaded;

		public void OnRoomSetupProgress (float percent)
		{
			Debug.Log ("=====OnRoomSetupProgress=====" + percent);
			// A friend's challenge waits on the connection page, with its timer, until the friend joins.
			if (!MODECONSTANTS.isOpenchallenge && !MainMenu.instance.obj_ConnectionPage.activeSelf)
			{
				MainMenu.instance.isInChallengingPlsWait.SetActive (false);
				MainMenu.instance.showTheConnectionPage ();
			}
		}

		/// <summary>
		/// Either outcome stops the wait. Failure leaves the room with popup type 1. Success names
		/// the opponent, picks the teams and moves on to the bets.
		/// </summary>
		public void OnRoomConnected (bool success)
		{
			GooglePlayRTMScript script = MainMenu.instance.googlePlayScript;
			script.stopTheTimer ();
			if (!success)
			{
				m_roomLoaded = false;
				leaveTheRoom ();
				popUpTypeIndex = 1;
				MainMenu.instance.obj_PopupScript.showThePopupByLabel ("The game could not be set up. Please try again.");
				return;
			}
			m_roomLoaded = true;

			Participant self = PlayGamesPlatform.Instance.RealTime.GetSelf ();
			// Since one opponent is asked for, the only other participant is the opponent.
			foreach (Participant participant in PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants ())
			{
				if (participant.ParticipantId != self.ParticipantId)
				{
					CONTROLLER.opponentName = participant.DisplayName;
					MainMenu.instance.oppNameInConnection.text = CONTROLLER.opponentName;

					// The player whose id comes first makes the toss, which MainMenu.makeTheToss does for the tiger side.
					if (string.CompareOrdinal (self.ParticipantId, participant.ParticipantId) < 0)
					{
						// The ordinal comparison gives the same answer on both devices, so the two
						// players always end up on opposite sides. With ids "a1" and "b2", "a1"
						// plays TIGER and "b2" plays GOAT.
						MODECONSTANTS.MY_TEAM = MODECONSTANTS.TIGER;
						MODECONSTANTS.YOUR_TEAM = MODECONSTANTS.GOAT;
					}
					else
					{
						MODECONSTANTS.MY_TEAM = MODECONSTANTS.GOAT;
						MODECONSTANTS.YOUR_TEAM = MODECONSTANTS.TIGER;
					}
				}
			}
			MainMenu.instance.showTheBetRaiseOptions ();
		}

		/// <summary>
		/// Leaving for any cause marks the room as no longer loaded.
		/// </summary>
		public void OnLeftRoom ()
		{
			m_roomLoaded = false;
		}

		public void OnPeersDisconnected (string[] participantIds)
		{
			opponentLeft ();
		}

		// The opponent (or the fake player) is gone: the room is left and the player told.
		void opponentLeft ()
		{
			// Only a live match (a room loaded or a fake player) is ended, so a disconnect after
			// the room is gone does nothing.
			if (!m_roomLoaded && !isPlayWithFakePlayer)
				return;
			MainMenu.instance.googlePlayScript.stopTheTimer ();
			leaveTheRoom ();
			// Type 0 already set means a leave popup has been shown, so the player is not told
			// twice.
			if (popUpTypeIndex != 0)
			{
				popUpTypeIndex = 0;
				MainMenu.instance.obj_PopupScript.showThePopupByLabel ("Your opponent has left the game.");
			}
		}

		/// <summary>
		/// Chat goes to the board's chat. Every other message is read as comma-separated key:value
		/// pairs and handed to the board as a dictionary.
		/// </summary>
		public void OnRealTimeMessageReceived (bool isReliable, string senderId, byte[] data)
		{
			string message = Encoding.UTF8.GetString (data);
			if (message.StartsWith ("CHAT:"))
			{
				MainMenu.instance.objGoatsAndTiger.showTheChatMsg (message.Substring (5));
				return;
			}

			Dictionary<string, string> receivedData = new Dictionary<string, string> ();
			// "move:5,team:1" gives move = 5 and team = 1. Only the first colon splits a pair, so
			// a value may hold colons but not commas. A pair with no colon or no key is skipped,
			// and a repeated key keeps its last value.
			foreach (string pair in message.Split (','))
			{
				int index = pair.IndexOf (':');
				if (index > 0)
				{
					receivedData[pair.Substring (0, index)] = pair.Substring (index + 1);
				}
			}
			MainMenu.instance.objGoatsAndTiger.receiveTheData (receivedData);
		}
	}

	#endregion
}
