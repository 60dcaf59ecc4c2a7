/*
 * Plays the example through Program's command strings and checks the printed screen, the objects
 * found in the scene and the saved account. Each test boots on its own temp prefs file, then Play
 * runs commands in order and returns the screen after the last. A key command lasts two frames and
 * wait S steps S / 0.02 frames, e.g. wait 1 is 50 frames.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example from bootstrap on a fresh save and plays it by its commands.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Waits for the menu, chooses New game with Action, then chooses the first level in the level
	/// select and waits for it to show.
	/// </summary>
	static readonly string[] StartFirstLevel = { "wait 1", "a", "wait 1", "a", "wait 1" };

	/// <summary>
	/// GetTempFileName creates an empty file, which PlayerPrefs.Load reads as no saved values.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();

	public GameTests()
	{
		// xUnit makes a new instance for each test, so each test boots anew, and Boot empties the
		// previous scene.
		Program.Boot(this.prefs);
	}

	static string Play(params string[] _commands)
	{
		foreach (string command in _commands) {
			Program.Run(command);
		}
		return Program.Screen();
	}

	static int Count(string _screen, string _part)
	{
		// Screen prints one line per graphic, so this counts graphics.
		return _screen.Split('\n').Count(l => l.Contains(_part));
	}

	[Fact]
	public void StartReachesMainMenuWhoseCursorStopsAtTheEndsAndQuits()
	{
		// On a fresh save Continue is at half alpha and up cannot leave the New game row at -40.
		string screen = Play("wait 1", "up");
		Assert.Contains("== MenuStarted", screen);
		Assert.Contains("\"Continue\" y=0 alpha=0.5", screen);
		Assert.Contains("Marker y=-40 ", screen);
		// Three downs from -40 reach the Quit row at -160, where the next Action quits.
		Assert.Contains("Marker y=-160 ", Play("down", "down", "down"));
		Assert.False(Engine.QuitRequested);
		Play("a");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void FirstMenuStartShowsTheSavedModeInTheModeSelect()
	{
		// Down from New game onto Mode, then Action opens the mode select.
		string screen = Play("wait 1", "down", "a", "wait 1");
		Assert.Contains("\"Normal play mode\"", screen);
		UiModeButton[] buttons = Object.FindObjectsOfType<UiModeButton>();
		Assert.Equal(3, buttons.Length);
		Assert.True(buttons[0].ChosenIndicator.enabled);
		Assert.Equal(1f, buttons[0].Backdrop.color.a);
		Assert.False(buttons[1].ChosenIndicator.enabled);
	}

	[Fact]
	public void NewGameShowsTheLevelAndItsDropletsAndPeeEmptiesThem()
	{
		string screen = Play(StartFirstLevel);
		Assert.Contains("== LevelStart", screen);
		Assert.Contains("\"Level 00\"", screen);
		// Level 00 gives 3 + 0 % 3 = 3 drops; pee 1 leaves one lit and greys the other two.
		Assert.Equal(3, Count(screen, "Droplet rgb(0.99, 1, 0)"));
		screen = Play("pee 1");
		Assert.Equal(1, Count(screen, "Droplet rgb(0.99, 1, 0)"));
		Assert.Equal(2, Count(screen, "Droplet rgb(0.5, 0.5, 0.5)"));
	}

	[Fact]
	public void HitWithTheTriggersIdSlidesItAndAnotherIdDoesNot()
	{
		Assert.Contains("Door at (0, 0, 0)", Play(StartFirstLevel.Concat(new[] { "hit window", "wait 2" }).ToArray()));
		Assert.Contains("Door at (0, 3, 0)", Play("hit door", "wait 2"));
	}

	[Fact]
	public void WinShowsClearDimsTheLightAndActionStartsTheNextLevel()
	{
		Play(StartFirstLevel);
		string screen = Play("won", "wait 2");
		Assert.Contains("\"CLEAR!\"", screen);
		// The newline makes the match end at 1, so no longer value passes.
		Assert.Contains("fill light 0.75", screen);
		Assert.Equal(1, GameService.Instance.playerAccount.UnlockedLevel);
		screen = Play("a", "wait 1");
		Assert.Contains("\"Level 01\"", screen);
		Assert.Contains("fill light 1\n", screen);
	}

	[Fact]
	public void BackFromThePopupReturnsToTheMenuWithContinueAndTheLevelSelectStopsAtTheUnlocked()
	{
		Play(StartFirstLevel);
		string screen = Play("won", "wait 1", "b", "wait 2");
		Assert.Contains("== MenuStarted", screen);
		// After a win Continue is fully opaque and the marker starts on it.
		Assert.Contains("\"Continue\" y=0 alpha=1", screen);
		Assert.Contains("Marker y=0 ", screen);
		// Right moves to Level 01, the unlocked one; a second right stays there, as level 2 is
		// locked.
		Assert.Contains("\"Level 01: Placeholder description 1\"", Play("down", "a", "wait 1", "right"));
		Assert.Contains("\"Level 01: Placeholder description 1\"", Play("right"));
	}

	[Fact]
	public void LossesOfferTheCheatWhichMovesOnAndMarksTheLevel()
	{
		Play(StartFirstLevel);
		// After one loss attempts is too low for the cheat, so the state stays LevelLost.
		Assert.Contains("\"FAIL!\"", Play("lost", "wait 2", "x"));
		Assert.Equal(GameService.EGameState.LevelLost, GameService.Instance.GameState);
		// Each retry keeps the count and each loss adds one, reaching attemptsToCheat.
		for (int i = 1; i < Utils.attemptsToCheat; i++) {
			Play("a", "lost");
		}
		Assert.Contains("\"STUCK?\"", Play("wait 2"));
		// The cheat starts level 1 as a new game with attempts reset, so the next loss shows FAIL!
		// again.
		Assert.Contains("\"Level 01\"", Play("x", "wait 1"));
		Assert.Contains("\"FAIL!\"", Play("lost", "wait 2"));
		string screen = Play("b", "wait 2", "down", "a", "wait 1");
		Assert.Equal(1, Count(screen, "CheatedIndicator"));
		Assert.True(Object.FindObjectsOfType<UiLevelButton>()[0].CheatedIndicator.enabled);
	}

	[Fact]
	public void WinsUnlockTheModesOnceAndGiveEachModesStars()
	{
		Assert.Contains("beat 10 levels to unlock!", Play("wait 1", "down", "a", "wait 1", "right", "a"));
		Assert.Equal(0, GameService.Instance.playerAccount.PlayMode);
		Play("b", "wait 1", "up");
		// Skip(1) drops the first wait, as the menu is already shown.
		Play(StartFirstLevel.Skip(1).ToArray());
		// Wins levels 0 to unlockMode1At - 2; the next win makes unlockMode1At completed levels
		// and brings the unlock message.
		for (int i = 1; i < Utils.unlockMode1At; i++) {
			Play("won", "a");
		}
		Assert.Contains("\"You unlocked a new play mode!\"", Play("won", "wait 1"));
		Assert.DoesNotContain("★", Program.Screen());
		// Level 09 again: the completed count stays, so no second unlock message.
		string screen = Play("b", "wait 2", "down", "a", "wait 1", "left", "a", "wait 1", "won", "wait 1");
		Assert.Contains("\"CLEAR!\"", screen);
		Assert.DoesNotContain("You unlocked", screen);

		// Choosing in the mode select sets PlayMode to 1.
		Play("b", "wait 2", "down", "down", "a", "wait 1", "a", "b", "wait 1");
		Assert.Equal(1, GameService.Instance.playerAccount.PlayMode);
		// Continue starts the unlocked level, and each win in mode 1 shows one star.
		Play("up", "up", "a", "wait 1");
		for (int i = Utils.unlockMode1At; i < MainScene.LevelCount; i++) {
			Assert.Contains("\"★\"", Play("won", "wait 1"));
			Play("a");
		}
		// At the last level Action starts nothing, so the state stays LevelWon.
		Assert.Contains("You beat the last level!", Program.Screen());
		Assert.Equal(GameService.EGameState.LevelWon, GameService.Instance.GameState);

		Play("b", "wait 2", "down", "a", "wait 1", "right", "a", "b", "wait 1");
		Assert.Equal(2, GameService.Instance.playerAccount.PlayMode);
		Assert.Contains("\"★★\"", Play("up", "a", "wait 1", "a", "wait 1", "won", "wait 1"));
		Assert.Contains("\"★★\"", Play("b", "wait 2", "a", "wait 1"));
	}

	[Fact]
	public void RestartKeepsTheProgressAndContinueStartsTheUnlockedLevel()
	{
		Play(StartFirstLevel.Concat(new[] { "won" }).ToArray());
		// A second Boot on the same file reloads the progress, as a restart would.
		Program.Boot(this.prefs);
		string screen = Play("wait 1");
		Assert.Contains("\"Continue\" y=0 alpha=1", screen);
		Assert.Contains("\"Level 01\"", Play("a", "wait 1"));
	}

	[Fact]
	public void CheatInTheMainMenuTogglesTheMusic()
	{
		// The cheat key in the main menu flips the music, as MasterAudio and the label both show.
		Assert.Contains("\"Ⓧ Toggle music (off)\"", Play("wait 1", "x"));
		Assert.False(MasterAudio.MusicEnabled);
		Assert.Contains("\"Ⓧ Toggle music (on)\"", Play("x"));
		Assert.True(MasterAudio.MusicEnabled);
	}
}
