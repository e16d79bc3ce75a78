// The scene: what Unity's scene file would hold, laid out by a reflection pass over the game's scripts and a few tables.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Scene
{
	/// <summary>Scripts that sit on a page object of another script, where the code gets them from.</summary>
	static readonly Dictionary<Type, string> hostedOn = new Dictionary<Type, string> {
		{ typeof(TutorialScript), "MainMenu.objTutorialPanel" },
		{ typeof(ShareCoins), "MainMenu.objShareCoins" },
		{ typeof(StatisticsScript), "MainMenu.obj_StatisticsPage" },
		{ typeof(PlayerInviteCardScript), "MainMenu.obj_InvitePage" },
		{ typeof(SettingsScript), "MainMenu.obj_SettingsPage" },
		{ typeof(HelpScript), "MainMenu.obj_HelpPage" },
		{ typeof(StoreScript), "MainMenu.obj_StoreScreen" },
		{ typeof(PlayagainScript), "GoatsAndTigers.obj_MP_PlayaginPopup" },
	};

	/// <summary>Scene names of objects that the code finds by path.</summary>
	static readonly Dictionary<string, string> sceneNames = new Dictionary<string, string> {
		{ "obj_SP_BoardSelectionPage", "03_SP_BoardSelectionPanel" },
		{ "obj_OC_BoardSelectionPage", "07_MP_OpenChallengePanel(BoardSelection)" },
		{ "obj_CF_BoardSelectionPage", "13_MP_ChallengeAFriend(BoardSelection)" },
		{ "obj_TossWinPage", "09_MP_TossWinPagePanel" },
	};

	/// <summary>Children the code finds by name under an object, with the component each carries.</summary>
	static readonly (string parent, string child, Type component)[] children = {
		("obj_SP_BoardSelectionPage", "Ok_Button", typeof(UIButton)),
		("obj_SP_BoardSelectionPage", "TriangleMiniBoard_Button", typeof(UIButton)),
		("obj_SP_BoardSelectionPage", "TriangleBoard_Button", typeof(UIButton)),
		("obj_SP_BoardSelectionPage", "TriangleBigBoard_Button", typeof(UIButton)),
		("obj_SP_BoardSelectionPage", "SquareBoard_Button", typeof(UIButton)),
		("obj_SP_BoardSelectionPage", "Goat_Button", typeof(UIButton)),
		("obj_SP_BoardSelectionPage", "Tiger_Button", typeof(UIButton)),
		("obj_OC_BoardSelectionPage", "Ok_Button", typeof(UIButton)),
		("obj_OC_BoardSelectionPage", "TriangleMiniBoard_Button", typeof(UIButton)),
		("obj_OC_BoardSelectionPage", "TriangleBoard_Button", typeof(UIButton)),
		("obj_OC_BoardSelectionPage", "TriangleBigBoard_Button", typeof(UIButton)),
		("obj_OC_BoardSelectionPage", "SquareBoard_Button", typeof(UIButton)),
		("obj_CF_BoardSelectionPage", "Ok_Button", typeof(UIButton)),
		("obj_CF_BoardSelectionPage", "TriangleMiniBoard_Button", typeof(UIButton)),
		("obj_CF_BoardSelectionPage", "TriangleBoard_Button", typeof(UIButton)),
		("obj_CF_BoardSelectionPage", "TriangleBigBoard_Button", typeof(UIButton)),
		("obj_CF_BoardSelectionPage", "SquareBoard_Button", typeof(UIButton)),
		("obj_TossWinPage", "Ok_Button", typeof(UIButton)),
		("obj_ConnectionPage", "Ok_Button", typeof(UIButton)),
		("obj_LandingPage", "MainScrollView", typeof(UIScrollView)),
		("obj_SP_WonPage", "playAgainText_Sprite", typeof(UISprite)),
		("obj_SP_WonPage", "Ok_Button", typeof(UIButton)),
		("obj_SP_NotSigned_WonPage", "playAgainText_Sprite", typeof(UISprite)),
		("obj_SP_NotSigned_WonPage", "Ok_Button", typeof(UIButton)),
		("objYouConfirmedBet", "finalBetValue", typeof(UILabel)),
		("objOpponentConfirmedBet", "finalBetValue", typeof(UILabel)),
		("objChatPanel", "ChatEmptyObject", null),
		("chatListItemPrefab", "msg", typeof(UILabel)),
		("chatListItemPrefab", "msgText_Sprite", typeof(UISprite)),
		("ShareCoinListItemPrefab", "RequestORDeclineButton", typeof(UISprite)),
		("ShareCoinListItemPrefab", "RequestORDeclineButton", typeof(UIButton)),
		("objAvailableCoins", "coin0_sprite", typeof(UISprite)),
		("objAvailableCoins", "coin1_sprite", typeof(UISprite)),
		("objAvailableCoins", "coin2_sprite", typeof(UISprite)),
		("objAvailableCoins", "coin3_sprite", typeof(UISprite)),
		("objAvailableCoins", "coin4_sprite", typeof(UISprite)),
	};

	/// <summary>Objects that stand inside another of the scene's objects, shown and hidden with it.</summary>
	static readonly Dictionary<string, string> parents = new Dictionary<string, string> {
		{ "obj_SP_WonPage", "obj_ResultScreens" }, { "obj_SP_NotSigned_WonPage", "obj_ResultScreens" },
		{ "obj_SP_LosePage", "obj_ResultScreens" }, { "obj_SP_NotSigned_LosePage", "obj_ResultScreens" },
		{ "obj_MP_WonPage", "obj_ResultScreens" }, { "obj_MP_LosePage", "obj_ResultScreens" },
		{ "obj_MP_PlayaginPopup", "obj_ResultScreens" },
		{ "PowerupPopupObject", "obj_PowerupsPanel" }, { "obj_ResultScreens", "" },
		{ "LandingPageNotificationHolder", "obj_LandingPage" }, { "LandingPageNotificationLabel", "LandingPageNotificationHolder" },
	};
	/// <summary>The result's labels stand on their won or lose page: uiLabelMP_..._InWonPage on obj_MP_WonPage.</summary>
	static readonly Regex resultLabel = new Regex("^uiLabel(MP|SP)_.*_In(Won|Lose)Page$");

	/// <summary>Tags and start values the scene gives.</summary>
	static readonly Dictionary<string, string> tags = new Dictionary<string, string> {
		{ "objBuyGoatButton", "0" }, { "objLeapTigerButton", "1" }, { "objTimeExtnButton", "3" }, { "objHintButton", "4" },
	};
	/// <summary>Inputs and the label each shows its text on.</summary>
	static readonly Dictionary<string, string> inputLabels = new Dictionary<string, string> { { "uiInput", "labelSendMsg" } };
	static readonly string[] togglesOn = { "ToggleButtonOn", "musicToggleOn", "effectToggleOn", "vibrationToggleOn" };
	static readonly string[] hiddenAtStart = { "objPausePanel", "objChatPanel", "objChatIncomeMsgPanel", "PowerupPopupObject", "ExitScript" };

	/// <summary>Buttons the code switches on and off, by the handler each carries: Script.field, or page/child.</summary>
	static readonly (string handler, string button)[] sceneButtons = {
		("GoatsAndTigers.powerUpToBuyBackGoats", "GoatsAndTigers.objBuyGoatButton"),
		("GoatsAndTigers.powerUpToLeapTheTiger", "GoatsAndTigers.objLeapTigerButton"),
		("GoatsAndTigers.powerUpToTimeExtension", "GoatsAndTigers.objTimeExtnButton"),
		("GoatsAndTigers.powerUpToHint", "GoatsAndTigers.objHintButton"),
		("MainMenu.actionToSPStartGame", "obj_SP_BoardSelectionPage/Ok_Button"),
		("MainMenu.showThePowerUpsScreen", "obj_SP_BoardSelectionPage/Ok_Button"),
		("MainMenu.showThePowerUpsScreen", "obj_OC_BoardSelectionPage/Ok_Button"),
		("MainMenu.showThePowerUpsScreen", "obj_CF_BoardSelectionPage/Ok_Button"),
		("MainMenu.actionToMPStartGame", "obj_TossWinPage/Ok_Button"),
		("MainMenu.completeTheMyBet", "obj_ConnectionPage/Ok_Button"),
		("MainMenu.actionToRaiseButton", "MainMenu.raiseButton"),
		("TutorialScript.nextPage", "TutorialScript.nextButton"),
		("TutorialScript.previousPage", "TutorialScript.previousButton"),
	};
	/// <summary>Sliders, by Script.field, and the handler the scene wires to each.</summary>
	public static readonly Dictionary<string, string> sliders = new Dictionary<string, string> {
		{ "SettingsScript.musicSlider", "musicSliderValueChanged" }, { "SettingsScript.soundsSlider", "soundsSliderValueChanged" },
	};

	/// <summary>Sizes of the arrays the scene fills, as the code indexes them.</summary>
	static readonly Dictionary<string, int> arraySizes = new Dictionary<string, int> {
		{ "animStarTextures", 3 }, { "uiLabelNoofpowerups", 5 }, { "objButtons", 4 }, { "languageToggles", 2 },
		{ "objGoats", 15 }, { "objTigers", 3 }, { "names", 5 }, { "packLabels", 4 },
	};

	/// <summary>The component each prefab's clone carries.</summary>
	static readonly Dictionary<string, Type> prefabs = new Dictionary<string, Type> {
		{ "resultAchievedItemPrefab", typeof(StatisticsListItemInResultPage) },
		{ "ShareCoinListItemPrefab", typeof(ShareCoinListItem) },
		{ "listItemPrefab", typeof(StatisticsListItemScript) },
		{ "FriendListItem", typeof(FriendListItem) },
		{ "chatListItemPrefab", typeof(UIButton) },
	};

	/// <summary>Field names that two scripts use for objects of their own: kept apart per script.</summary>
	static readonly string[] perScript = { "Holder" };

	/// <summary>Public fields that hold the game's own state (set from a tap or a clone), not a scene object.</summary>
	static readonly string[] stateFields = { "selectedBoardButton", "objTempParticles" };

	static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
	static readonly Dictionary<Type, MonoBehaviour> scripts = new Dictionary<Type, MonoBehaviour>();
	static Dictionary<FieldInfo, object> initialStatics;
	public static GameObject uiRoot, prefabRoot, board;

	public static T Get<T>() where T : MonoBehaviour { return (T)scripts[typeof(T)]; }
	public static MonoBehaviour Get(string typeName) { return scripts.Values.FirstOrDefault(s => s.GetType().Name == typeName); }

	/// <summary>The object a Script.field names, or a page's child by page/child.</summary>
	public static GameObject Find(string path)
	{
		string[] p = path.Split('.', '/');
		if (path.Contains('/')) return named[p[0]].transform.Find(p[1]).gameObject;
		object value = Get(p[0]).GetType().GetField(p[1]).GetValue(Get(p[0]));
		return value as GameObject ?? ((Component)value).gameObject;
	}

	/// <summary>The scene buttons that carry a handler (Script.method); none for a handler that no switched button carries.</summary>
	public static IEnumerable<GameObject> Buttons(string handler)
	{
		return sceneButtons.Where(b => b.handler == handler).Select(b => Find(b.button));
	}

	/// <summary>A fresh start: the game's and the stand-ins' statics as at launch, a new scene, Awake and OnEnable run.</summary>
	public static void Build(Action settings)
	{
		ResetStatics();
		settings();
		Engine.Reset();
		named.Clear();
		scripts.Clear();
		Engine.Load(Lay);
	}

	static void ResetStatics()
	{
		var types = typeof(MainMenu).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()).Where(t => !t.IsGenericTypeDefinition);
		var fields = types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly);
		if (initialStatics == null) { initialStatics = fields.ToDictionary(f => f, f => Copy(f.GetValue(null))); return; }
		foreach (var pair in initialStatics) pair.Key.SetValue(null, Copy(pair.Value));
	}

	static object Copy(object value) { return value is Array a ? a.Clone() : value; }

	static void Lay()
	{
		uiRoot = new GameObject("UI Root");
		prefabRoot = new GameObject("Prefabs");
		Type[] items = { typeof(FriendListItem), typeof(ShareCoinListItem), typeof(StatisticsListItemScript),
			typeof(StatisticsListItemInResultPage), typeof(GoatProperties), typeof(TigerProperties) };
		var sceneTypes = typeof(MainMenu).Assembly.GetTypes()
			.Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !items.Contains(t)).OrderBy(t => t.Name).ToList();
		foreach (Type t in sceneTypes.Where(t => !hostedOn.ContainsKey(t)))
			scripts[t] = (MonoBehaviour)Child(uiRoot, t.Name).AddComponent(t);
		foreach (Type t in sceneTypes.Where(t => hostedOn.ContainsKey(t)))
		{
			string[] hostField = hostedOn[t].Split('.');
			scripts[t] = (MonoBehaviour)FieldObject(Get(hostField[0]), hostField[1]).AddComponent(t);
		}
		foreach (MonoBehaviour s in scripts.Values.ToList()) Wire(s);
		foreach (MonoBehaviour s in scripts.Values) if (hiddenAtStart.Contains(s.GetType().Name)) s.gameObject.SetActive(false);
		LayBoard();
		foreach (var (parent, child, component) in children)
		{
			if (!named.TryGetValue(parent, out GameObject p)) continue;
			GameObject c = p.transform.Find(child)?.gameObject ?? Child(p, child);
			if (component != null && c.GetComponent(component) == null) Add(c, component);
		}
		foreach (var pair in inputLabels) named[pair.Key].GetComponent<UIInput>().label = named[pair.Value].GetComponent<UILabel>();
		prefabRoot.SetActive(false);
	}

	/// <summary>Spots, goats, tigers and the selection markers of the play area, found by name.</summary>
	static void LayBoard()
	{
		board = Child(FieldObject(Get<MainMenu>(), "obj_GamePlay"), "Board");
		for (int i = 0; i < MODECONSTANTS.MAX_SPOTS; i++) Add(Child(board, "SpotObject" + i), typeof(UISprite)).tag = "" + i;
		for (int i = 0; i < MODECONSTANTS.MAX_GOATS; i++)
		{
			GameObject goat = Child(board, "Goat" + i);
			goat.tag = "" + i;
			Add(goat, typeof(UISprite)); Add(goat, typeof(GoatProperties));
		}
		for (int i = 0; i < MODECONSTANTS.MAX_TIGERS; i++)
		{
			GameObject tiger = Child(board, "Tiger" + i);
			tiger.tag = "" + i;
			Add(tiger, typeof(UISprite)); Add(tiger, typeof(TigerProperties));
		}
		Add(Child(board, "Selection_Goat"), typeof(UISprite));
		Add(Child(board, "Selection_Tiger"), typeof(UISprite));
	}

	static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static Component Add(GameObject go, Type type)
	{
		Component c = go.AddComponent(type);
		if (c is UIButton && go.GetComponent<BoxCollider>() == null) go.AddComponent<BoxCollider>();
		if (c is MonoBehaviour mb && mb.GetType().Assembly == typeof(MainMenu).Assembly) Wire(mb);
		return c;
	}

	/// <summary>The object a script's field names: one per field name, made the first time it is asked for. MainMenu's
	/// pages stand beside it under the root (it is switched off during play), the game screen's objects on the game page,
	/// other scripts' objects under their own.</summary>
	static GameObject FieldObject(MonoBehaviour owner, string field)
	{
		string key = perScript.Contains(field) ? owner.GetType().Name + "." + field : field;
		if (named.TryGetValue(key, out GameObject go)) return go;
		bool isPrefab = prefabs.ContainsKey(field);
		Match result = resultLabel.Match(field);
		string p = result.Success ? "obj_" + result.Groups[1].Value + "_" + result.Groups[2].Value + "Page" : parents.GetValueOrDefault(field);
		GameObject parent = isPrefab ? prefabRoot : p != null ? (p == "" ? uiRoot : FieldObject(Get<MainMenu>(), p))
			: owner is MainMenu ? uiRoot : owner is GoatsAndTigers ? FieldObject(Get<MainMenu>(), "obj_GamePlay") : owner.gameObject;
		go = Child(parent, sceneNames.TryGetValue(field, out string sceneName) ? sceneName : field);
		named[key] = go;
		if (tags.TryGetValue(field, out string tag)) go.tag = tag;
		if (hiddenAtStart.Contains(field)) go.SetActive(false);
		if (prefabs.TryGetValue(field, out Type t)) Add(go, t);
		return go;
	}

	/// <summary>Points each public field at what the scene would: a script the scene has once, or an object named after the field.</summary>
	static void Wire(MonoBehaviour script)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.DeclaringType.Assembly != typeof(MainMenu).Assembly || stateFields.Contains(f.Name) || f.GetValue(script) is UnityEngine.Object o && o != null) continue;
			Type t = f.FieldType;
			if (t.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(t.GetElementType()) && arraySizes.TryGetValue(f.Name, out int n))
			{
				Array a = Array.CreateInstance(t.GetElementType(), n);
				for (int i = 0; i < n; i++) a.SetValue(Resolve(script, f.Name + i, t.GetElementType()), i);
				f.SetValue(script, a);
			}
			else if (typeof(UnityEngine.Object).IsAssignableFrom(t)) f.SetValue(script, Resolve(script, f.Name, t));
		}
	}

	static object Resolve(MonoBehaviour owner, string name, Type t)
	{
		if (scripts.TryGetValue(t, out MonoBehaviour s)) return s;
		if (t == typeof(Texture2D) || t == typeof(AndroidJavaObject) || t.Assembly == typeof(MainMenu).Assembly && !scripts.ContainsKey(t) && !(typeof(MonoBehaviour).IsAssignableFrom(t))) return null;
		GameObject go = FieldObject(owner, name);
		if (t == typeof(GameObject)) return go;
		if (t == typeof(Transform)) return go.transform;
		Component c = go.GetComponent(t) ?? Add(go, t);
		if (c is UIToggle toggle && togglesOn.Contains(name)) toggle.value = true;
		if (c is UIGrid && go.GetComponentInParent<UIScrollView>() == null) InScrollView(go);
		return c;
	}

	/// <summary>A grid of rows stands in a scroll view, which the code finds above it.</summary>
	static void InScrollView(GameObject grid)
	{
		GameObject view = Child(grid.transform.parent.gameObject, grid.name + "ScrollView");
		view.AddComponent<UIScrollView>();
		grid.transform.parent = view.transform;
	}
}
