using System;
using Object = UnityEngine.Object;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part that Unity does for the game: starts from bootstrap, steps the frames,
/// turns typed commands into input and prints what the screen shows. pee, hit, won and lost stand
/// in for the level's play (the character and its pee stream), which is no part of this code.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Boot(args.Length > 0 ? args[0] : "playerprefs.txt");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			Run(line);
			Console.Write(Screen());
		}
	}

	/// <summary>
	/// Loads the bootstrap scene on the given prefs file and steps until "main" has woken.
	/// </summary>
	public static void Boot(string _prefsFile)
	{
		PlayerPrefs.Load(_prefsFile);
		Engine.Scenes["bootstrap"] = () => new GameObject("bootstrap").AddComponent<bootstrap>();
		Engine.Scenes["main"] = MainScene.Build;
		Engine.QuitRequested = false;
		GameService.Instance = null;
		Engine.Roots.Clear();
		Application.LoadLevel("bootstrap");
		while (GameService.Instance == null) {
			Engine.Step();
		}
	}

	/// <summary>
	/// A key is held for one frame and let go in the next; wait S steps the frames of S seconds.
	/// </summary>
	public static void Run(string _command)
	{
		string[] words = _command.Trim().Split(' ');
		int frames = 2;
		switch (words[0]) {
			case "up": Input.axes["v1"] = -1f; break;
			case "down": Input.axes["v1"] = 1f; break;
			case "left": Input.axes["h1"] = -1f; break;
			case "right": Input.axes["h1"] = 1f; break;
			case "a": Input.buttonsDown.Add("Action"); break;
			case "b": Input.buttonsDown.Add("Back"); break;
			case "x": Input.buttonsDown.Add("Cheat"); break;
			case "wait": frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime); break;
			case "pee": GameService.Instance.SendToAll("EventSetPeeLeft", int.Parse(words[1])); break;
			case "hit": GameService.Instance.SendToAll("EventPeeTargetHit", words[1]); break;
			case "won": GameService.Instance.SetGameState(GameService.EGameState.LevelWon); break;
			case "lost": GameService.Instance.SetGameState(GameService.EGameState.LevelLost); break;
			default: Console.WriteLine("commands: up down left right a b x, wait S, pee N, hit ID, won, lost"); return;
		}
		for (int i = 0; i < frames && !Engine.QuitRequested; i++) {
			Engine.Step();
		}
	}

	/// <summary>
	/// Every visible text and other graphic with its height in its panel, the fill light, the
	/// trigger objects' positions and the game state.
	/// </summary>
	public static string Screen()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine("== " + GameService.Instance.GameState + ", fill light " + F(Object.FindObjectsOfType<Light>()[0].intensity));
		foreach (Graphic g in Object.FindObjectsOfType<Graphic>()) {
			Text text = g as Text;
			if (!g.enabled || g.color.a <= 0f || (text != null && text.text == string.Empty)) {
				continue;
			}
			string what = text != null ? "\"" + text.text + "\"" : g.name + (g.color.r + g.color.g + g.color.b < 3f ? " rgb(" + F(g.color.r) + ", " + F(g.color.g) + ", " + F(g.color.b) + ")" : string.Empty);
			s.AppendLine("  " + what + " y=" + F(g.rectTransform.anchoredPosition.y) + " alpha=" + F(g.color.a));
		}
		foreach (TriggerMove t in Object.FindObjectsOfType<TriggerMove>()) {
			Vector3 p = t.transform.localPosition;
			s.AppendLine("  " + t.name + " at (" + F(p.x) + ", " + F(p.y) + ", " + F(p.z) + ")");
		}
		return s.ToString();
	}

	static string F(float _value)
	{
		return _value.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
