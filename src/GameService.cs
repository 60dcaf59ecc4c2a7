using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the game's state and the player's account; every state change goes out as "Event" + the
/// state's name to every active object. Starts the levels and answers the keys that the win/lost
/// popup names.
/// </summary>
public class GameService : MonoBehaviour
{
	public enum EGameState
	{
		MenuStart,
		MenuStarted,
		MenuNewGameStart,
		MenuNewGameStarted,
		MenuNewGameCancel,
		MenuModeStart,
		MenuModeStarted,
		MenuModeCancel,
		MenuHideAndStartGame,
		LevelStart,
		LevelWon,
		LevelLost,
		LevelHide
	}

	public static GameService Instance;

	/// <summary>
	/// The level objects, each with a Level; a fresh copy of one is put into the scene to play it.
	/// </summary>
	public List<GameObject> Levels = new List<GameObject>();

	public PlayerAccount playerAccount;
	public int queuedLevel;
	public int attempts;

	public EGameState GameState { get; private set; }
	public float GameStateAge { get; private set; }

	private GameObject currentLevel;

	void Awake()
	{
		Instance = this;
		this.playerAccount = new PlayerAccount();
	}

	void Start()
	{
		this.SendToAll("EventGameBecameAlive", null);
		this.SetGameState(EGameState.MenuStart);
	}

	void Update()
	{
		this.GameStateAge += Time.deltaTime;

		bool last = this.queuedLevel >= this.Levels.Count - 1;
		if (this.GameState == EGameState.LevelWon) {
			if (Input.GetButtonDown("Action") && !last) {
				this.StartNewGame(this.queuedLevel + 1);
			} else if (Input.GetButtonDown("Back")) {
				this.SetGameState(EGameState.LevelHide);
			}
		} else if (this.GameState == EGameState.LevelLost) {
			if (Input.GetButtonDown("Cheat") && this.attempts >= Utils.attemptsToCheat && !last) {
				this.playerAccount.CheatLevel(this.queuedLevel);
				this.StartNewGame(this.queuedLevel + 1);
			} else if (Input.GetButtonDown("Action")) {
				// A retry keeps the failed attempts.
				this.StartLevel(this.queuedLevel);
			} else if (Input.GetButtonDown("Back")) {
				this.SetGameState(EGameState.LevelHide);
			}
		} else if (this.GameState == EGameState.LevelHide && this.GameStateAge >= Utils.levelPanelFadeTime) {
			this.SetGameState(EGameState.MenuStart);
		}
	}

	public void SetGameState(EGameState _state)
	{
		this.GameState = _state;
		this.GameStateAge = 0;
		// The account is updated before the message goes out, as the popup reads it.
		if (_state == EGameState.LevelWon) {
			this.playerAccount.CompleteLevel(this.queuedLevel);
		}
		if (_state == EGameState.LevelLost) {
			this.attempts++;
		}
		if (_state == EGameState.LevelHide) {
			Destroy(this.currentLevel);
		}
		this.SendToAll("Event" + _state, _state == EGameState.LevelStart ? this.currentLevel.GetComponent<Level>() : null);
	}

	/// <summary>
	/// Sends a message by name to every active object; the level's play reports through it too.
	/// </summary>
	public void SendToAll(string _message, object _value)
	{
		foreach (GameObject o in FindObjectsOfType<GameObject>()) {
			o.SendMessage(_message, _value, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void StartNewGame(int _level)
	{
		this.attempts = 0;
		this.StartLevel(_level);
	}

	private void StartLevel(int _level)
	{
		this.queuedLevel = _level;
		this.playerAccount.SetLastPlayedLevel(_level);
		Destroy(this.currentLevel);
		this.currentLevel = Instantiate(this.Levels[_level], Vector3.zero, Quaternion.identity) as GameObject;
		this.SetGameState(EGameState.LevelStart);
	}
}
