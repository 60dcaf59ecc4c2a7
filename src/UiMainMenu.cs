/*
 * Runs the title menu and its two slide-in panels, one for picking a level and one for picking a
 * play mode, from the game state shared through GameService. The EventMenu methods prepare the
 * menu and build or refresh the buttons. Update animates each Start, Cancel and Hide state over
 * menuNewGameTransitionTime using GameStateAge, then moves on to the matching Started state. While
 * in a Started state, the per-panel logic methods read the axes and buttons. The cursors are held
 * in curSel, curLevelSel and curModeSel, and MenuHideAndStartGame passes curLevelSel to
 * StartNewGame when its slide ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UiMainMenu : MonoBehaviour
{
	public Text Opt_continue;
	public Text Opt_newgame;
	public Text Opt_mode;
	public Text Opt_help;
	public Text Opt_quit;
	public RectTransform Marker;

	public GameObject LevelButtonPrefab;

	public RectTransform LevelSelectPositioner;
	public RectTransform LevelSelectLayoutGroup;

	public GameObject ModeButtonPrefab;

	public RectTransform ModeSelectPositioner;
	public RectTransform ModeSelectLayoutGroup;

	public RectTransform MenuPositioner;

	public Text LevelNameText;
	public Text ModeNameText;
	public Text LevelSelectHint;

	/// <summary>
	/// Set in EventMenuStart; decides whether row 0 (continue) can be selected and whether it is
	/// drawn dimmed.
	/// </summary>
	private bool canContinue;

	/// <summary>
	/// Main menu row: 0 continue, 1 new game, 2 mode, 3 quit, matching the switch in
	/// UpdateSelection.
	/// </summary>
	private int curSel;
	/// <summary>
	/// Axis value from the previous frame, shared by all three menus; an immediate step fires only
	/// when it was exactly 0, that is, on a fresh push.
	/// </summary>
	private float lastAxis;

	/// <summary>
	/// -1 means no level button has been highlighted yet; otherwise it indexes both levelButtons
	/// and GameService.Instance.Levels.
	/// </summary>
	private int curLevelSel = -1;
	private int curModeSel = -1;

	/// <summary>
	/// Buttons are created on demand and reused across visits; index i always belongs to level i.
	/// </summary>
	private List<GameObject> levelButtons = new List<GameObject>();
	private List<GameObject> modeButtons = new List<GameObject>();

	/// <summary>
	/// Seconds left until the next auto-repeat step while a horizontal direction is held in a side
	/// panel.
	/// </summary>
	private float repeatTimeout = 1;

	/// <summary>
	/// Moves the main cursor to target, clamped to 0..3 when continuing is possible and to 1..3
	/// otherwise, and puts Marker at that option's height. Returns true only when target needed no
	/// clamping, and callers play the move sound only then. Example: without continue, curSel 1 and
	/// target 0 leave curSel at 1 and return false.
	/// </summary>
	private bool UpdateSelection(int target)
	{
		bool ret = false;
		this.curSel = target;

		if (this.canContinue) {
			if(this.curSel < 0) {
				this.curSel = 0;
			} else if (this.curSel > 3) {
				this.curSel = 3;
			} else {
				ret = true;
			}
			// A zero duration makes the alpha change immediate; continue is dimmed to half when it
			// cannot be chosen.
			this.Opt_continue.CrossFadeAlpha(1f, 0f, true);
		} else {
			if(this.curSel < 1) {
				this.curSel = 1;
			} else if (this.curSel > 3) {
				this.curSel = 3;
			} else {
				ret = true;
			}
			this.Opt_continue.CrossFadeAlpha(0.5f, 0f, true);
		}

		float tgt = 0;
		switch(this.curSel) {
			case 0:
			tgt = this.Opt_continue.rectTransform.anchoredPosition.y;
			break;
			case 1:
			tgt = this.Opt_newgame.rectTransform.anchoredPosition.y;
			break;
			case 2:
			tgt = this.Opt_mode.rectTransform.anchoredPosition.y;
			break;
			case 3:
			tgt = this.Opt_quit.rectTransform.anchoredPosition.y;
			break;
		}
		this.Marker.anchoredPosition = new Vector2(this.Marker.anchoredPosition.x, tgt);

		return ret;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each block tests the shared state on its own. The animated blocks set a position from
		// GameStateAge every frame, and once the age reaches menuNewGameTransitionTime they snap
		// to the end value and advance the state.
		if (GameService.Instance.GameState == GameService.EGameState.MenuStarted) {
			this.MainMenuLogic();
		}
		if (GameService.Instance.GameState == GameService.EGameState.MenuNewGameStarted) {
			this.LevelSelectMenuLogic();
		}
		if (GameService.Instance.GameState == GameService.EGameState.MenuModeStarted) {
			this.ModeSelectMenuLogic();
		}

		if (GameService.Instance.GameState == GameService.EGameState.MenuStart) {
			if (GameService.Instance.GameStateAge < Utils.menuNewGameTransitionTime) {
				// The edges are reversed, so the factor runs from 1 to 0 and the menu slides from
				// menuDisabledOffset (650) down to 0; at age 0.25 of 0.5 it sits at 325.
				this.MenuPositioner.anchoredPosition = new Vector2(this.MenuPositioner.anchoredPosition.x, Utils.smoothstep(Utils.menuNewGameTransitionTime, 0f, GameService.Instance.GameStateAge) * Utils.menuDisabledOffset);
			} else {
				this.MenuPositioner.anchoredPosition = new Vector2(this.MenuPositioner.anchoredPosition.x, 0f);
				GameService.Instance.SetGameState(GameService.EGameState.MenuStarted);
			}
		}

		if (GameService.Instance.GameState == GameService.EGameState.MenuNewGameStart) {
			// The hint is reassigned before the mode suffix is appended, so running this block on
			// every frame of the state does not stack suffixes.
			this.LevelSelectHint.text = "Select a level";
			if (GameService.Instance.playerAccount.PlayMode == 1) {
				this.LevelSelectHint.text += " (DRNK mode)";
			}
			if (GameService.Instance.playerAccount.PlayMode == 2) {
				this.LevelSelectHint.text += " (SCHSSE mode)";
			}

			this.LevelSelectPositioner.gameObject.SetActive(true);
			if (GameService.Instance.GameStateAge < Utils.menuNewGameTransitionTime) {
				// Slides the level panel from -460 up to 0: at age 0.25 of 0.5, smoothstep gives
				// 0.5 and the panel sits at -230.
				this.LevelSelectPositioner.anchoredPosition = new Vector2(this.LevelSelectPositioner.anchoredPosition.x, (1f - Utils.smoothstep(0f, Utils.menuNewGameTransitionTime, GameService.Instance.GameStateAge))* Utils.menuNewGameTransitionOffset);
			} else {
				this.LevelSelectPositioner.anchoredPosition = new Vector2(this.LevelSelectPositioner.anchoredPosition.x, 0f);
				GameService.Instance.SetGameState(GameService.EGameState.MenuNewGameStarted);
			}
		}
		if (GameService.Instance.GameState == GameService.EGameState.MenuNewGameCancel) {
			if (GameService.Instance.GameStateAge < Utils.menuNewGameTransitionTime) {
				this.LevelSelectPositioner.anchoredPosition = new Vector2(this.LevelSelectPositioner.anchoredPosition.x, Utils.smoothstep(0f, Utils.menuNewGameTransitionTime, GameService.Instance.GameStateAge)*Utils.menuNewGameTransitionOffset);
			} else {
				this.LevelSelectPositioner.anchoredPosition = new Vector2(this.LevelSelectPositioner.anchoredPosition.x, Utils.menuNewGameTransitionOffset);
				GameService.Instance.SetGameState(GameService.EGameState.MenuStarted);
				// The panel is deactivated only after its slide back to -460 ends, so it stays
				// visible while leaving.
				this.LevelSelectPositioner.gameObject.SetActive(false);
			}
		}

		if (GameService.Instance.GameState == GameService.EGameState.MenuHideAndStartGame) {
			if (GameService.Instance.GameStateAge < Utils.menuNewGameTransitionTime) {
				this.MenuPositioner.anchoredPosition = new Vector2(this.MenuPositioner.anchoredPosition.x, Utils.smoothstep(0f, Utils.menuNewGameTransitionTime, GameService.Instance.GameStateAge) * Utils.menuDisabledOffset);
			} else {
				this.MenuPositioner.anchoredPosition = new Vector2(this.MenuPositioner.anchoredPosition.x, Utils.menuDisabledOffset);
				this.MenuPositioner.gameObject.SetActive(false);
				// The level comes from curLevelSel, set either by continue or by the level picker.
				// Resetting it to -1 makes the next level panel open at LastPlayedLevel and skip
				// unhighlighting an old index.
				GameService.Instance.StartNewGame(this.curLevelSel);
				this.curLevelSel = -1;
			}
		}

		if (GameService.Instance.GameState == GameService.EGameState.MenuModeStart) {
			this.ModeSelectPositioner.gameObject.SetActive(true);
			if (GameService.Instance.GameStateAge < Utils.menuNewGameTransitionTime) {
				// The same slide as the level panel, applied to the mode panel.
				this.ModeSelectPositioner.anchoredPosition = new Vector2(this.ModeSelectPositioner.anchoredPosition.x, (1f - Utils.smoothstep(0f, Utils.menuNewGameTransitionTime, GameService.Instance.GameStateAge))* Utils.menuNewGameTransitionOffset);
			} else {
				this.ModeSelectPositioner.anchoredPosition = new Vector2(this.ModeSelectPositioner.anchoredPosition.x, 0f);
				GameService.Instance.SetGameState(GameService.EGameState.MenuModeStarted);
			}
		}
		if (GameService.Instance.GameState == GameService.EGameState.MenuModeCancel) {
			if (GameService.Instance.GameStateAge < Utils.menuNewGameTransitionTime) {
				this.ModeSelectPositioner.anchoredPosition = new Vector2(this.ModeSelectPositioner.anchoredPosition.x, Utils.smoothstep(0f, Utils.menuNewGameTransitionTime, GameService.Instance.GameStateAge)*Utils.menuNewGameTransitionOffset);
			} else {
				this.ModeSelectPositioner.anchoredPosition = new Vector2(this.ModeSelectPositioner.anchoredPosition.x, Utils.menuNewGameTransitionOffset);
				GameService.Instance.SetGameState(GameService.EGameState.MenuStarted);
				this.ModeSelectPositioner.gameObject.SetActive(false);
			}
		}
	}

	private void MainMenuLogic()
	{
		// A positive v1 moves toward quit. Because a step needs lastAxis to be exactly 0, holding
		// the stick moves one row only; this menu has no auto-repeat, unlike the side panels.
		float axis = Input.GetAxis("v1");
		if (axis > 0) {
			if (this.lastAxis == 0 && this.UpdateSelection(this.curSel+1)) {
				MasterAudio.PlaySound("ui_switch");
			}
		} else if (axis < 0) {
			if (this.lastAxis == 0 && this.UpdateSelection(this.curSel-1)) {
				MasterAudio.PlaySound("ui_switch");
			}
		}
		this.lastAxis = axis;
		if (Input.GetButtonDown("Action")) {
			// Only one branch can match, since these calls leave curSel unchanged.
			if (this.curSel == 3) {
				Application.Quit();
			}
			if (this.curSel == 2) {
				GameService.Instance.SetGameState(GameService.EGameState.MenuModeStart);
				MasterAudio.PlaySound("ui_popup_open");
			}
			if (this.curSel == 1) {
				GameService.Instance.SetGameState(GameService.EGameState.MenuNewGameStart);
				MasterAudio.PlaySound("ui_popup_open");
			}
			if (this.curSel == 0) {
				// Continue starts at UnlockedLevel directly and skips the level panel; canContinue
				// keeps that index below Levels.Count.
				this.curLevelSel = GameService.Instance.playerAccount.UnlockedLevel;
				GameService.Instance.SetGameState(GameService.EGameState.MenuHideAndStartGame);
				MasterAudio.PlaySound("ui_start");
			}
		}
		// On the main menu the Cheat button only toggles music.
		if (Input.GetButtonDown("Cheat")) {
			GameService.Instance.playerAccount.SetMusicEnabled(!GameService.Instance.playerAccount.MusicEnabled);
		}
	}

	/// <summary>
	/// Moves the level cursor: unhighlights the old button, clamps target, highlights the new one
	/// and shows the level's name and description. Only the first matching clamp applies; with 10
	/// levels and UnlockedLevel 3, target 4 becomes 3 and the method returns false. Buttons must
	/// exist for every index it can land on, and EventMenuNewGameStart calls it only after building
	/// them.
	/// </summary>
	private bool UpdateLevelSelection(int target)
	{
		bool ret = false;
		if (this.curLevelSel != -1) {
			this.levelButtons[this.curLevelSel].GetComponent<UiLevelButton>().SetHighlight(false);
		}

		this.curLevelSel = target;

		//check for range
		if (this.curLevelSel >= GameService.Instance.Levels.Count) {
			this.curLevelSel = GameService.Instance.Levels.Count - 1;
		} else if (this.curLevelSel < 0) {
			this.curLevelSel = 0;
		} else if (this.curLevelSel > GameService.Instance.playerAccount.UnlockedLevel) {
			this.curLevelSel = GameService.Instance.playerAccount.UnlockedLevel;
		} else {
			ret = true;
		}

		this.levelButtons[this.curLevelSel].GetComponent<UiLevelButton>().SetHighlight(true);

		this.LevelNameText.text = GameService.Instance.Levels[this.curLevelSel].GetComponent<Level>().LevelName + ": " + GameService.Instance.Levels[this.curLevelSel].GetComponent<Level>().LevelDesc;

		return ret;
	}

	private void LevelSelectMenuLogic()
	{
		// Pushing h1 past axisMenuThreshold steps at once, then again after 0.5 s, then every 0.1
		// s. repeatTimeout counts down only while the stick is held and is zeroed when the axis
		// returns to exactly 0. Example: holding right for 0.75 s steps at 0 s and at about 0.5,
		// 0.6 and 0.7 s.
		float axis = Input.GetAxis("h1");
		if (axis > Utils.axisMenuThreshold) {
			this.repeatTimeout -= Time.deltaTime;
			if (this.lastAxis == 0 || this.repeatTimeout <= 0) {
				if (this.UpdateLevelSelection(this.curLevelSel+1)) {
					MasterAudio.PlaySound("ui_select");
				}
				if (this.lastAxis == 0) {
					this.repeatTimeout = 0.5f;
				} else {
					this.repeatTimeout = 0.1f;
				}
			}
		} else if (axis < -Utils.axisMenuThreshold) {
			this.repeatTimeout -= Time.deltaTime;
			if (this.lastAxis == 0 || this.repeatTimeout <= 0) {
				if (this.UpdateLevelSelection(this.curLevelSel-1)) {
					MasterAudio.PlaySound("ui_select");
				}
				if (this.lastAxis == 0) {
					this.repeatTimeout = 0.5f;
				} else {
					this.repeatTimeout = 0.1f;
				}
			}
		} else if (axis == 0) {
			this.repeatTimeout = 0;
		}
		this.lastAxis = axis;

		if (Input.GetButtonDown("Action")) {
			// Starts the highlighted level through MenuHideAndStartGame, which reads curLevelSel
			// when its slide finishes.
			GameService.Instance.SetGameState(GameService.EGameState.MenuHideAndStartGame);
			MasterAudio.PlaySound("ui_start");
		}
		if (Input.GetButtonDown("Back")) {
			GameService.Instance.SetGameState(GameService.EGameState.MenuNewGameCancel);
			MasterAudio.PlaySound("ui_popup_close");	
		}

		// Target x for the button strip is 585 minus 120 per index, so level 0 sits at 585 and
		// level 3 at 225. Lerping by deltaTime * 5 closes about 8% of the gap per frame at 60 fps,
		// which gives an eased scroll.
		float tgt = Utils.menuLevelButtonWidth * this.curLevelSel * -1f + Utils.menuLevelButtonOffset;

		RectTransform rt = this.LevelSelectLayoutGroup.GetComponent<RectTransform>();
		rt.anchoredPosition = Vector2.Lerp(rt.anchoredPosition, new Vector2(tgt, 0), Time.deltaTime * Utils.menuLevelButtonSelectSpeed);

	}

	/// <summary>
	/// Applies the same cursor handling to the three mode buttons, clamped to 0..2. The description
	/// follows target. For a mode not yet earned, with fewer completed levels than unlockMode1At or
	/// unlockMode2At, it adds the unlock requirement and removes the highlight it just gave.
	/// </summary>
	private bool UpdateModeSelection(int target)
	{
		bool ret = false;
		if (this.curModeSel != -1) {
			this.modeButtons[this.curModeSel].GetComponent<UiModeButton>().SetHighlight(false);
		}

		this.curModeSel = target;

		//check for range
	  if (this.curModeSel > 2) {
			this.curModeSel = 2;
		} else if (this.curModeSel < 0) {
			this.curModeSel = 0;
		} else {
			ret = true;
		}

		this.modeButtons[this.curModeSel].GetComponent<UiModeButton>().SetHighlight(true);


		if(target == 0) {
			this.ModeNameText.text = "Normal play mode";
		}
		if(target == 1) {
			this.ModeNameText.text = "Drunk play mode";
			if (GameService.Instance.playerAccount.GetCompletedLevels() < Utils.unlockMode1At) {
				this.ModeNameText.text += " - beat "+Utils.unlockMode1At+" levels to unlock!";
				this.modeButtons[this.curModeSel].GetComponent<UiModeButton>().SetHighlight(false);
			}
		}
		if(target == 2) {
			this.ModeNameText.text = "Extra drunk play mode plus German swear words";
			if (GameService.Instance.playerAccount.GetCompletedLevels() < Utils.unlockMode2At) {
				this.ModeNameText.text += " - beat "+Utils.unlockMode2At+" levels to unlock!";
				this.modeButtons[this.curModeSel].GetComponent<UiModeButton>().SetHighlight(false);
			}
		}

		return ret;
	}

	/// <summary>
	/// Uses the same hold-to-repeat scheme as the level panel and shares lastAxis and repeatTimeout
	/// with it.
	/// </summary>
	private void ModeSelectMenuLogic()
	{
		float axis = Input.GetAxis("h1");
		if (axis > Utils.axisMenuThreshold) {
			this.repeatTimeout -= Time.deltaTime;
			if (this.lastAxis == 0 || this.repeatTimeout <= 0) {
				if (this.UpdateModeSelection(this.curModeSel+1)) {
					MasterAudio.PlaySound("ui_select");
				}
				if (this.lastAxis == 0) {
					this.repeatTimeout = 0.5f;
				} else {
					this.repeatTimeout = 0.1f;
				}
			}
		} else if (axis < -Utils.axisMenuThreshold) {
			this.repeatTimeout -= Time.deltaTime;
			if (this.lastAxis == 0 || this.repeatTimeout <= 0) {
				if (this.UpdateModeSelection(this.curModeSel-1)) {
					MasterAudio.PlaySound("ui_select");
				}
				if (this.lastAxis == 0) {
					this.repeatTimeout = 0.5f;
				} else {
					this.repeatTimeout = 0.1f;
				}
			}
		} else if (axis == 0) {
			this.repeatTimeout = 0;
		}
		this.lastAxis = axis;

		if (Input.GetButtonDown("Action")) {
			// A mode is accepted only once unlocked; with the Utils values, mode 1 needs 10 and
			// mode 2 needs 20 completed levels. The chosen mark then moves to this button alone,
			// and Action leaves the panel open; only Back closes it.
			if ((this.curModeSel == 1 && GameService.Instance.playerAccount.GetCompletedLevels() >= Utils.unlockMode1At) || (this.curModeSel == 2 && GameService.Instance.playerAccount.GetCompletedLevels() >= Utils.unlockMode2At) || this.curModeSel == 0) {
				for (int i = 0; i < 3; i++) {
					this.modeButtons[i].GetComponent<UiModeButton>().SetChosen(this.curModeSel == i);
				}
				// The start sound plays only when the saved mode actually changes.
				if (GameService.Instance.playerAccount.PlayMode != this.curModeSel) {
					MasterAudio.PlaySound("ui_start");
				}
				GameService.Instance.playerAccount.SetPlayMode(this.curModeSel);
			}
		}
		if (Input.GetButtonDown("Back")) {
			GameService.Instance.SetGameState(GameService.EGameState.MenuModeCancel);
			MasterAudio.PlaySound("ui_popup_close");	
		}

		// The mode strip reuses the level button width and offset, so mode 2 targets 585 - 240 =
		// 345.
		float tgt = Utils.menuLevelButtonWidth * this.curModeSel * -1f + Utils.menuLevelButtonOffset;

		RectTransform rt = this.ModeSelectLayoutGroup.GetComponent<RectTransform>();
		rt.anchoredPosition = Vector2.Lerp(rt.anchoredPosition, new Vector2(tgt, 0), Time.deltaTime * Utils.menuLevelButtonSelectSpeed);
	}

	/// <summary>
	/// canContinue is set when UnlockedLevel is above 0 and cleared when UnlockedLevel reaches
	/// Levels.Count. With 10 levels, a value of 4 sets it and a value of 10 clears it. The cursor
	/// then starts on continue when possible and on new game otherwise.
	/// </summary>
	private void EventMenuStart()
	{
		if (GameService.Instance.playerAccount.UnlockedLevel > 0) {
			this.canContinue = true;
		}
		if (GameService.Instance.playerAccount.UnlockedLevel >= GameService.Instance.Levels.Count) {
			this.canContinue = false;
		}
		this.MenuPositioner.gameObject.SetActive(true);
		this.UpdateSelection(this.canContinue ? 0 : 1);

		// Both side panels are parked at -460 and hidden, so their slide-in starts from there.
		this.LevelSelectPositioner.anchoredPosition = new Vector2(this.LevelSelectPositioner.anchoredPosition.x, Utils.menuNewGameTransitionOffset);
		this.LevelSelectPositioner.gameObject.SetActive(false);

		this.ModeSelectPositioner.anchoredPosition = new Vector2(this.ModeSelectPositioner.anchoredPosition.x, Utils.menuNewGameTransitionOffset);
		this.ModeSelectPositioner.gameObject.SetActive(false);

		// At the first menu start the mode buttons are made and the mode cursor goes to the saved
		// mode.
		if (this.curModeSel == -1) {
			this.EventMenuModeStart();
		}
	}

	private void EventMenuStarted()
	{
		//do nothing...
	}

	/// <summary>
	/// Builds or refreshes one button per level, reusing earlier buttons and instantiating only the
	/// missing ones. SetParent with false keeps each button's local layout values, so the layout
	/// group places them. Labels are two-digit indices such as "00", and a level is marked locked
	/// when its index is above UnlockedLevel.
	/// </summary>
	private void EventMenuNewGameStart()
	{
		for (int i = 0; i < GameService.Instance.Levels.Count; i++) {
			GameObject lvlbtn;
			if (levelButtons.Count < i+1) {
				lvlbtn = Instantiate(this.LevelButtonPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				lvlbtn.transform.SetParent(this.LevelSelectLayoutGroup.gameObject.transform, false);
				levelButtons.Add(lvlbtn);
			} else {
				lvlbtn = levelButtons[i];
			}
			lvlbtn.GetComponent<UiLevelButton>().Init(i.ToString("D2"), GameService.Instance.playerAccount.UnlockedLevel < i, GameService.Instance.playerAccount.IsLevelCheated(i), GameService.Instance.playerAccount.GetAchievement(i));
		}

		// The first opening goes to the last played level; later openings keep the previous
		// cursor, which gets unhighlighted and highlighted again.
		if (curLevelSel == -1) {
			this.UpdateLevelSelection(GameService.Instance.playerAccount.LastPlayedLevel);
		} else {
			this.UpdateLevelSelection(curLevelSel);
		}
	}
	
	/// <summary>
	/// Builds or refreshes the three mode buttons; none is passed as locked, and the chosen mark
	/// goes to the saved PlayMode. On first use the cursor starts on that saved mode.
	/// </summary>
	private void EventMenuModeStart()
	{
		for (int i = 0; i < 3; i++) {
			GameObject modebtn;
			if (modeButtons.Count < i+1) {
				modebtn = Instantiate(this.ModeButtonPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				modebtn.transform.SetParent(this.ModeSelectLayoutGroup.gameObject.transform, false);
				modeButtons.Add(modebtn);
			} else {
				modebtn = modeButtons[i];
			}
			if (i == 0) {
				modebtn.GetComponent<UiModeButton>().Init("NRML", false, GameService.Instance.playerAccount.PlayMode == 0);
			}
			if (i == 1) {
				modebtn.GetComponent<UiModeButton>().Init("DRNK", false, GameService.Instance.playerAccount.PlayMode == 1);
			}
			if (i == 2) {
				modebtn.GetComponent<UiModeButton>().Init("SCHSSE", false, GameService.Instance.playerAccount.PlayMode == 2);
			}
		}

		if (curModeSel == -1) {
			this.UpdateModeSelection(GameService.Instance.playerAccount.PlayMode);
		} else {
			this.UpdateModeSelection(curModeSel);
		}
	}
}
