using UnityEngine;

/// <summary>
/// The player's settings and progress, kept in PlayerPrefs so that a restart goes on where the
/// player left. A level's achievement is the highest play mode it was won in, -1 while unwon.
/// </summary>
public class PlayerAccount
{
	public PlayerAccount()
	{
		MasterAudio.MusicEnabled = this.MusicEnabled;
	}

	public bool MusicEnabled { get { return PlayerPrefs.GetInt("MusicEnabled", 1) == 1; } }
	public int PlayMode { get { return PlayerPrefs.GetInt("PlayMode", 0); } }
	public int UnlockedLevel { get { return PlayerPrefs.GetInt("UnlockedLevel", 0); } }
	public int LastPlayedLevel { get { return PlayerPrefs.GetInt("LastPlayedLevel", 0); } }

	/// <summary>
	/// The completed count just before the latest win.
	/// </summary>
	public int LastCompletedLevels { get; private set; }

	public void SetMusicEnabled(bool _enabled)
	{
		PlayerPrefs.SetInt("MusicEnabled", _enabled ? 1 : 0);
		MasterAudio.MusicEnabled = _enabled;
	}

	public void SetPlayMode(int _mode)
	{
		PlayerPrefs.SetInt("PlayMode", _mode);
	}

	public void SetLastPlayedLevel(int _level)
	{
		PlayerPrefs.SetInt("LastPlayedLevel", _level);
	}

	public int GetAchievement(int _level)
	{
		return PlayerPrefs.GetInt("Achievement" + _level, -1);
	}

	public bool IsLevelCheated(int _level)
	{
		return PlayerPrefs.GetInt("Cheated" + _level, 0) == 1;
	}

	/// <summary>
	/// Only levels up to the unlocked one can have been won.
	/// </summary>
	public int GetCompletedLevels()
	{
		int count = 0;
		for (int i = 0; i <= this.UnlockedLevel; i++) {
			if (this.GetAchievement(i) >= 0) {
				count++;
			}
		}
		return count;
	}

	public void CompleteLevel(int _level)
	{
		this.LastCompletedLevels = this.GetCompletedLevels();
		if (this.PlayMode > this.GetAchievement(_level)) {
			PlayerPrefs.SetInt("Achievement" + _level, this.PlayMode);
		}
		this.UnlockLevel(_level + 1);
	}

	public void CheatLevel(int _level)
	{
		PlayerPrefs.SetInt("Cheated" + _level, 1);
		this.UnlockLevel(_level + 1);
	}

	private void UnlockLevel(int _level)
	{
		if (_level > this.UnlockedLevel) {
			PlayerPrefs.SetInt("UnlockedLevel", _level);
		}
	}
}
