/*
 * Keeps program-wide settings and session state as static members. These cover constant default
 * resolution and store names, current and previous page, player XP and coins, ad settings, social
 * data and service identifiers. Any code can read or write these fields, so a value written by one
 * screen is seen by every other.
 */
using UnityEngine;

public class CONTROLLER {

	public const int CURRENT_VERSION =1;
	/// <summary>
	/// Because these are floats, a ratio against them is computed in floating point. For example,
	/// 800 / 1024 gives 0.78125 rather than 0.
	/// </summary>
	public const float DefaultWidth = 1024;
	public const float DefaultHeight = 768;
	public const string FullVersionAndroidLink = "https://market.android.com/details?id=com.solvira.goatsandtiger2";
	public const string FullVersionIOSLink = "";
	public const string FullVersionChromeWebStoreLink = "";
	public const string FullVersionMacAppStoreLink = "";
	public const string FullVersionIntelLink = "";
	public const string FullVersionKindleLink = "";
	public const string FullVersionSamsungLink = "";
	//Full version links - Ends

	//Store
	public const string 	Game_Name						= "GoatsAndTigers - 2";
	public const string STORE = "googleplay";

	public static string TargetPlatform = "android";
	public static string CurrentPage = string.Empty;
	public static string PrevPage = string.Empty;
	/// <summary>
	/// This flag is kept as text rather than a bool, so callers compare strings.
	/// </summary>
	public static string isQuitPopUp="no";
	public static bool isFreeVersion = true;
	public static bool fbLogout = false;
	public static int facebookGameStatus = 0;
	public static string UpdatedLink = string.Empty;
	public static string controlPageKeyOrTouch = "touch";
	public static int InterfaceCameraHeight = 300;
	public static float xOffSet;
	public static int currentPageIndex=0;
	public static bool gameCompleted=false;
	public static bool isQuit=false;
	public static bool isPCorConsole;
	public static string UpdatedVersion ;
	public static string UpdatedTitle;
	public static string UpdatedDesc;
	public static float HeigthRatio;
	public static float WidthRatio;
	public static float MinScaleRatio;
	/// <summary>
	/// Evaluated once, from the screen size at the moment the class is first touched, so a later
	/// resolution change does not move it. For example, a 1280 by 1080 screen gives (2280, -2080,
	/// 0), which lies 1000 units past the right and bottom edges.
	/// </summary>
	public static UnityEngine.Vector3 HIDEPOS=new Vector3(Screen.width+1000,-(Screen.height+1000), 0);
	public static UnityEngine.Vector3 SHOWPOS=new Vector3(0,0,2);

	//Ads
	public static bool isGamePaused = false;
	public static bool isWebVersion = false;
	public static bool CanShowAd = true;
	public static bool receivedAdEvent = false;
	public static int ServerAdType = 0; // 0 - ad_id, 1 - link
	public static int BallCountForAd = 12;
	/// <summary>
	/// Null until set, so string checks on it must allow null.
	/// </summary>
	public static string isAdPurchased = null;                   //Check the Ad is purchased or not
	public static byte isNeedBannerAd = 0;                           // Check the Ad need is necessary for user   
	public static int unityVideoCoinValue  = 50;

	public static string PHPBaseURL="http://gameserver.example/goatsntigers/unity/unity.php";
	//Login Details
	public static int BGMusicVal;
	public static int AmbientMusicVal;
	public static string solviraUserID="0";
	/// <summary>
	/// XP and coin totals are stored as strings. ExitScript writes them to PlayerPrefs unchanged,
	/// and FBManager puts xpValue into its feed text.
	/// </summary>
	public static string xpValue="0";
	public static byte achievedLevel=0;
	/// <summary>
	/// One long XP value per board, four in all.
	/// </summary>
	public static long board1XPValue=0;
	public static long board2XPValue=0;
	public static long board3XPValue=0;
	public static long board4XPValue=0;
	public static string coinsValue="0";
	public static int currentGameXpValue=0;
	public static long currentGameCoinValue=0;
	public static bool postToFB = false;
	public static Texture2D playerImage=null;
	public static Texture2D opponentImage=null;
	public static string opponentImageUrl=null;
	public static string username;
	public static int tossWonBy = 0;
	public static int gameWonBy = 0;
	public static string adType;
	public static string InGameFullAdBannerURL;
	public static string InGameFullAdLinkURL;
	public static string opponentName=null;
	public static long tempNewAchievementCoinValue=0;
	public static bool adImageDownloaded = false;
	public static Texture2D inviterImage=null;
	public static FriendDetail[] friendList;

	public static string kSolviraUserIDKey = "solviraUserIDKey";
	/// <summary>
	/// Identifier strings: one for most XP, one for each of four boards, and eight achievements
	/// numbered 0 to 7.
	/// </summary>
	public static string LEADERBOARD_MOSTXP_ID = "LEADERBOARD_MOSTXP_ID_PLACEHOLDER";
	public static string LEADERBOARD_BOARD1_ID = "LEADERBOARD_BOARD1_ID_PLACEHOLDER";
	public static string LEADERBOARD_BOARD2_ID = "LEADERBOARD_BOARD2_ID_PLACEHOLDER";
	public static string LEADERBOARD_BOARD3_ID = "LEADERBOARD_BOARD3_ID_PLACEHOLDER";
	public static string LEADERBOARD_BOARD4_ID = "LEADERBOARD_BOARD4_ID_PLACEHOLDER";
	public static string ACHIEVEMENT_0 = "ACHIEVEMENT_0_ID_PLACEHOLDER";
	public static string ACHIEVEMENT_1 = "ACHIEVEMENT_1_ID_PLACEHOLDER";
	public static string ACHIEVEMENT_2 = "ACHIEVEMENT_2_ID_PLACEHOLDER";
	public static string ACHIEVEMENT_3 = "ACHIEVEMENT_3_ID_PLACEHOLDER";
	public static string ACHIEVEMENT_4 = "ACHIEVEMENT_4_ID_PLACEHOLDER";
	public static string ACHIEVEMENT_5 = "ACHIEVEMENT_5_ID_PLACEHOLDER";
	public static string ACHIEVEMENT_6 = "ACHIEVEMENT_6_ID_PLACEHOLDER";
	public static string ACHIEVEMENT_7 = "ACHIEVEMENT_7_ID_PLACEHOLDER";

	public static GameObject objPreviousPage;
	public static GameObject objCurrentPage;
	// For Ad
	public static int adRefreshTime;

	public static string fullAdBannerURL;
	public static string fullAdAppURL;
	public static string fullAdBannerCName;
	public static string fullAdBannerGATrackingID;
	public static bool alertFromCampaign;

	public static int adBannerVersion;
	public static string adReqData=string.Empty;
	public static bool requestedADREQ=false;

	public static bool isAdsChanged;
	public static string DeviceID=string.Empty;

	public static bool isPayTMInstalled=true;
	public static int fullScreenAdDisplayOver=12;
	public static string fullAdID="1";

	public static MatchInfo matchInfo;

	public static int earnedCoins=0;

	/// <summary>
	/// These ad flags are strings holding digits, not numbers, so comparisons are textual.
	/// </summary>
	public static string CanShowAdInGame="0";
	public static string InGameFullAdBannerCName=string.Empty;
	public static string InGameFullAdBannerGATrackingID=string.Empty;
	public static string InGameFullAdBannerAppURL=string.Empty;
	public static string InGameFullAdID=string.Empty;
	public static string InGameFullAdVersion=string.Empty;

	public static string defaultBannerAdLink="https://play.google.com/store/apps/dev?id=DEVELOPER_ID_PLACEHOLDER&hl=en";
	public static string InterestialAdType="1";

	public static string currentPage=string.Empty;
	
	public static int ackDelay=60;
}
