/*
 * Holds the game's shared state as public static fields and constants, so every class reads and
 * writes one copy of the current mode, teams, turn and message codes, board sizes, piece codes and
 * reward tables. Static fields keep their values for as long as the app runs, until some code
 * assigns them again. Most reward tables are arrays of four entries, e.g. index 0 gives at least
 * 15 moves, 100 seconds and 6 XP for a win.
 */
using UnityEngine;

public class MODECONSTANTS
{
    public static bool isSigned;
    /// <summary>
    /// Both start at -1, which lies outside every mode code below (2 to 13), so a test against any
    /// code fails until one is assigned.
    /// </summary>
    public static int GAME_MODE = -1, PLAY_MODE = -1;
    public static int YOUR_TEAM = -1, MY_TEAM = -1;

    public static bool isPowerUpPlay = true;
    public static bool isOfflineTwoplayergame = false;
    public static string[] tempString = { "GOATS:", "GOATS KILLED:", "SpotObject", "Goat", "Tiger", "YOU WON", "YOU LOSE", "Selection_Goat" };
    public static byte MAX_GOATS = 20;
    public static byte MAX_TIGERS = 4;
    /// <summary>
    /// Twenty goats plus four tigers take 24 of the 29 spots, leaving five free once every goat is
    /// placed.
    /// </summary>
    public static byte MAX_SPOTS = 29;
    public static int huntedgoats;
    public static int nooftakenmoves;
    /// <summary>
    /// -1 lies outside the byte piece codes 0 to 2 on the next line, so an empty spot never matches
    /// a piece.
    /// </summary>
    public static int EMPTY = -1;
    public static byte TIGER = 0, GOAT = 1, KILLED = 2;

    public static bool isGoatHunted;
    public static float takenTimesInSeconds;
    public static byte HUN_TO_WIN;

    public static byte nooftigersCornered;

    /// <summary>
    /// Turn and message codes, the same numbers the other boards use as literals: PLAY_MODE 2 places
    /// goats, 3 moves goats, 4 moves tigers; GAME_MODE 6 is play and 8 game over; the rest are the
    /// "PM:" codes sent between the two players.
    /// </summary>
    public const int PLACE_THE_ALL_GOATS = 2, PLACE_THE_GOAT = 3, PLACE_THE_TIGER = 4;
    public const int PLAYING = 6, GAMETOVER = 8;
    public const int POWERUP_TIMER_EXTEND = 7;
    /// <summary>
    /// WANT_TO_PLAY_AGAIN has the same value 8 as GAMETOVER, so code reading the number alone
    /// cannot tell them apart, and both as case labels in one switch would not compile.
    /// </summary>
    public const int WANT_TO_PLAY_AGAIN = 8, WANT_TO_PLAY_AGAIN_POPUP_REQUEST = 9, WANT_TO_PLAY_AGAIN_POPUP_REQUEST_REJECTED = 10;
    public const int TIMER_MODE_COUNTER = 11, USER_LEFT = 12, OPPONENT_ACKNOWLEDGEMENT = 13;

    /// <summary>
    /// Four rows of five values, each row 25, 25, 25, 25, 125, for a row sum of 225.
    /// </summary>
    public static int[,] COINVALUE_STATISTICS = { {  25, 25, 25, 25, 125  },
            {  25, 25, 25, 25, 125  }, {  25, 25, 25, 25, 125  }, {  25, 25, 25, 25, 125  } };

    public static int[] COINVALUE_STATISTICS_EXTRA =  {  0, 0, 0, 0, 0  };

    public static byte[] LEAST_NOOFMOVES = { 15, 25, 25, 30 };
    public static int[] LEAST_NOOFTIME_IN_SECONDS = { 100, 100, 100, 100 };
    public static int[] takenStreakCount = { 0, 0, 0, 0 };
    public static byte WINNING_STREAK_COUNT = 5;

    public static int[] XPVALUE_GAMEPLAY_WON = { 6, 5, 5, 5 };
    public static int[] XPVALUE_GAMEPLAY_LOSE = { 1, 1, 1, 1 };
    public static int XPVALUE_REMAINING_GOAT = 5;

    public static int[] COINVALUE_SP_GAMEPLAY_WON = { 100, 100, 100, 100 };
    public static int[] COINVALUE_SP_GAMEPLAY_LOSE = { -100, -100, -100, -100 };
    /// <summary>
    /// Nine entries, as many as levelNames; slot 0 is 0 here and an empty string there.
    /// </summary>
    public static int[] COINVALUE_NEW_ACHIEVEMENT = { 0, 750, 1500, 2250, 3750, 7500, 15000, 37500, 60000 };
    public static int COINVALUE_REMAINING_SECONDS = 1;
    public static int COINVALUE_REMAINING_MOVES = 5;

    public static string[] levelNames = { "", "BAHADUR", "SIPOY", "SENATHIPATHI", "MANTHRI", "RAJ", "MAHARAJ", "CHATRAPATHY", "MAHACHAKRAVARTHY" };
    /// <summary>
    /// Eight ascending thresholds, one fewer than the nine level names.
    /// </summary>
    public static int[] ACHIEVEMENT_LEVEL_LIMIT = { 100, 200, 300, 500, 1000, 2000, 5000, 8000 };

    public static string[] msgString = { "GOODBYE", "HAHA", "GOOD MOVE", "NICE GAME", "TRAPPED", "THANKS", "BAD MOVE", "LETS PLAY", "GOOD LUCK", "GOOD GAME" };
    /// <summary>
    /// Every value is a valid index into the ten msgString entries, so each side can pick any of
    /// the ten messages.
    /// </summary>
    public static byte[] goatChatMesssages = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
    public static byte[] tigerChatMesssages = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
    public static bool isTwoPlayerGame; public static bool isOpenchallenge; public static bool isHeMakeToss; public static bool isHeWonToss;

    public static int[] INITIAL_BET = { 100, 100, 100, 100 };
    public static byte lastAchievedLevel;
    public static byte INCREMENT_VALUE = 25;
    public static byte DIFFERENCE_VALUE = 200;
    public static long tempYourNetCoinValue, tempYourBetCoinValue, tempOppBetCoinValue;
    

    public static byte POWERUP_BUY_GOATS = 1, POWERUP_TIGER_LEAP = 2, POWERUP_HINT = 3, POWERUP_MORE_TIME = 4;
    /// <summary>
    /// Five rows of three costs, while the power-up codes above run from 1 to 4; every row is 75,
    /// 150, 250.
    /// </summary>
    public static byte[,] powerUpsCoinValue = { { 75, 150, 250 }, { 75, 150, 250 }, { 75, 150, 250 },
                                                                    {75, 150, 250 }, { 75, 150, 250 } };
}
