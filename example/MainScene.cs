/*
 * Creates the main scene's objects in code: a game service holding the level prefabs, a fill
 * light, and one canvas object that carries the controller, main menu, in-game panel and win/lost
 * popup scripts, each wired to its texts, images and positioners. Every object is made through
 * Make, which makes it an Engine root until it gets a parent. Prefab then takes an object back out
 * of the roots, so the level, button and droplet templates get no Awake or Update and no search
 * finds them; only their Instantiate copies join the scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the "main" scene's objects in code, as Unity would load them from the scene file: the
/// game service with its levels, the fill light, the canvas with the menus and panels, and the
/// prefabs that the scripts copy, kept out of the scene.
/// </summary>
public static class MainScene
{
	/// <summary>
	/// The tests also read this count when they win their way to the last level.
	/// </summary>
	public const int LevelCount = 20;

	public static void Build()
	{
		GameService game = Make<GameService>("GameService", null);
		for (int i = 0; i < LevelCount; i++) {
			// The object name and LevelName are both "Level " with two digits, e.g. i = 7 gives
			// Level 07; Instantiate copies keep the name.
			Level level = Prefab<Level>("Level " + i.ToString("D2"));
			level.LevelName = "Level " + i.ToString("D2");
			level.LevelDesc = "Placeholder description " + i;
			// Cycles 3, 4, 5: i = 0 gives 3, i = 4 gives 4, i = 11 gives 5.
			level.PeeDropCount = 3 + i % 3;
			// The door is a child of the level prefab, so it leaves the roots with it and each
			// copy of the level brings its own door; the tests expect hit door to slide it to (0,
			// 3, 0) within two seconds.
			TriggerMove door = Make<TriggerMove>("Door", level.transform);
			door.eventId = "door";
			door.moveTarget = new Vector3(0f, 3f, 0f);
			door.moveTime = 1f;
			// The list index is the level number that GameService copies to play it.
			game.Levels.Add(level.gameObject);
		}
		// Program.Screen reports the first Light it finds, and the scene has no other.
		Light light = Make<Light>("FillLight", null);

		Canvas canvas = Make<Canvas>("Canvas", null);
		canvas.enabled = false;
		Transform ui = canvas.transform;

		// All four scripts sit on the canvas object itself, so one SendMessage to that object
		// reaches each of them.
		UIController controller = canvas.gameObject.AddComponent<UIController>();
		controller.FillLight = light;
		controller.IntroBlackout = Make<Image>("IntroBlackout", ui);
		controller.alsarexLogo = Make<Image>("Logo", ui);
		controller.helpText = Label("HelpText", ui, Utils.actionButtonName + " choose, " + Utils.backButtonName + " back", 200f);
		controller.musicEnabledText = Label("MusicEnabledText", ui, string.Empty, 240f);

		UiMainMenu menu = canvas.gameObject.AddComponent<UiMainMenu>();
		// The options below sit 40 apart from 0 down to -160, the heights the tests expect the
		// marker to take.
		menu.MenuPositioner = Make<RectTransform>("MenuPositioner", ui);
		Transform m = menu.MenuPositioner;
		menu.Opt_continue = Label("Opt_continue", m, "Continue", 0f);
		menu.Opt_newgame = Label("Opt_newgame", m, "New game", -40f);
		menu.Opt_mode = Label("Opt_mode", m, "Mode", -80f);
		menu.Opt_help = Label("Opt_help", m, "Help", -120f);
		menu.Opt_quit = Label("Opt_quit", m, "Quit", -160f);
		menu.Marker = Make<Image>("Marker", m).rectTransform;
		menu.LevelSelectPositioner = Make<RectTransform>("LevelSelectPositioner", m);
		menu.LevelSelectLayoutGroup = Make<RectTransform>("LevelSelectLayoutGroup", menu.LevelSelectPositioner);
		menu.LevelSelectHint = Label("LevelSelectHint", menu.LevelSelectPositioner, string.Empty, 80f);
		menu.LevelNameText = Label("LevelNameText", menu.LevelSelectPositioner, string.Empty, -80f);
		menu.ModeSelectPositioner = Make<RectTransform>("ModeSelectPositioner", m);
		menu.ModeSelectLayoutGroup = Make<RectTransform>("ModeSelectLayoutGroup", menu.ModeSelectPositioner);
		menu.ModeNameText = Label("ModeNameText", menu.ModeSelectPositioner, string.Empty, -80f);

		// Instantiate points each copy's text and image fields at the copy's own children.
		UiLevelButton levelButton = Prefab<UiLevelButton>("LevelButton");
		levelButton.LevelText = Label("LevelText", levelButton.transform, string.Empty, 0f);
		levelButton.AchievementText = Label("AchievementText", levelButton.transform, string.Empty, -30f);
		levelButton.LockedIndicator = Make<Image>("LockedIndicator", levelButton.transform);
		levelButton.CheatedIndicator = Make<Image>("CheatedIndicator", levelButton.transform);
		levelButton.Backdrop = Make<Image>("Backdrop", levelButton.transform);
		menu.LevelButtonPrefab = levelButton.gameObject;

		UiModeButton modeButton = Prefab<UiModeButton>("ModeButton");
		modeButton.ModeText = Label("ModeText", modeButton.transform, string.Empty, 0f);
		modeButton.LockedIndicator = Make<Image>("LockedIndicator", modeButton.transform);
		modeButton.ChosenIndicator = Make<Image>("ChosenIndicator", modeButton.transform);
		modeButton.Backdrop = Make<Image>("Backdrop", modeButton.transform);
		menu.ModeButtonPrefab = modeButton.gameObject;

		UiIngamePanel panel = canvas.gameObject.AddComponent<UiIngamePanel>();
		panel.LevelNameText = Label("LevelNameText", ui, string.Empty, 240f);
		panel.LevelDescText = Label("LevelDescText", ui, string.Empty, 200f);
		panel.DropletContainer = Make<RectTransform>("DropletContainer", ui).gameObject;
		UiDroplet droplet = Prefab<UiDroplet>("Droplet");
		// The Image takes the object name Droplet, which is how Program.Screen lists each copy
		// with its colour.
		droplet.dropletImage = droplet.gameObject.AddComponent<Image>();
		panel.DropletUiPrefab = droplet.gameObject;

		UiWinLostPanel popup = canvas.gameObject.AddComponent<UiWinLostPanel>();
		popup.BackgroundPanel = Make<RectTransform>("BackgroundPanel", ui);
		popup.BigText = Label("BigText", popup.BackgroundPanel, string.Empty, 40f);
		popup.SmallText = Label("SmallText", popup.BackgroundPanel, string.Empty, 0f);
		popup.AchievementText = Label("AchievementText", popup.BackgroundPanel, string.Empty, -40f);
		popup.UnlockText = Label("UnlockText", popup.BackgroundPanel, string.Empty, -80f);
	}

	static T Make<T>(string _name, Transform _parent) where T : Component, new()
	{
		GameObject o = new GameObject(_name);
		if (_parent != null) {
			o.transform.SetParent(_parent, false);
		}
		// For T = RectTransform this returns the transform that the GameObject constructor added,
		// so no second one is made; any other T is added.
		return o.GetComponent<T>() ?? o.AddComponent<T>();
	}

	static T Prefab<T>(string _name) where T : Component, new()
	{
		T prefab = Make<T>(_name, null);
		// Without a root the object and its children are outside Engine.Objects, so Step never
		// wakes them.
		Engine.Roots.Remove(prefab.gameObject);
		return prefab;
	}

	static Text Label(string _name, Transform _parent, string _text, float _y)
	{
		Text label = Make<Text>(_name, _parent);
		label.text = _text;
		// Only y is set and x stays 0; Screen prints this y and skips a label while its text is
		// empty.
		label.rectTransform.anchoredPosition = new Vector2(0f, _y);
		return label;
	}
}
