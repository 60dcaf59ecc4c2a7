/*
 * Animates the end-of-level popup. The event methods fill in the win or loss texts, set show and
 * transitioning, and pick a starting transitionTime. Update turns that value into the background's
 * vertical scale and the text fades. transitionTime advances at speedFactor = 1 / popupFadeBarTime
 * = 2 units per second, so 0 to 1 is the 0.5 s bar growth; opening starts below 0 to wait first,
 * and closing starts at 1.5 to hold the full bar while the text fades.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiWinLostPanel : MonoBehaviour
{
	public Text BigText;
	public Text SmallText;
	public Text AchievementText;
	public Text UnlockText;

	public RectTransform BackgroundPanel;

	private float transitionTime;
	private bool show;
	/// <summary>
	/// True while an open or close is running; Update stops changing transitionTime once it clears.
	/// </summary>
	private bool transitioning;

	private float speedFactor = 1f;

	void Start()
	{
		this.speedFactor = 1f / Utils.popupFadeBarTime;
	}

	void Update()
	{
		// While idle and hidden, the panel is forced each frame to zero scale with transparent,
		// disabled texts; an idle shown panel is left as it is.
		if (!this.transitioning) {
			if (!this.show) {
				this.BackgroundPanel.localScale = Vector3.zero;

				this.BigText.CrossFadeAlpha(0, 0, true);
				this.SmallText.CrossFadeAlpha(0, 0, true);
				this.UnlockText.CrossFadeAlpha(0, 0, true);
				this.AchievementText.CrossFadeAlpha(0, 0, true);

				this.BigText.enabled = false;
				this.SmallText.enabled = false;
				this.UnlockText.enabled = false;
				this.AchievementText.enabled = false;
			}
			return;
		}

		this.BigText.enabled = true;
		this.SmallText.enabled = true;
		this.UnlockText.enabled = true;
		this.AchievementText.enabled = true;

		if (this.show) {
			if (this.transitionTime >= 1) {
				this.BackgroundPanel.localScale = Vector3.one;
				this.BigText.CrossFadeAlpha(1, Utils.popupFadeTextTime, true);
				this.SmallText.CrossFadeAlpha(1, Utils.popupFadeTextTime, true);
				this.UnlockText.CrossFadeAlpha(1, Utils.popupFadeTextTime, true);
				this.AchievementText.CrossFadeAlpha(1, Utils.popupFadeTextTime, true);
				this.transitioning = false;
			} else {
				// A negative time clamps to 0 inside smoothstep, so during the delay the bar stays
				// flat until time passes 0.
				this.BackgroundPanel.localScale = new Vector3(1f, Utils.smoothstep(0, 1f, this.transitionTime), 1f);
			}
			this.transitionTime += Time.deltaTime * this.speedFactor;
		} else {
			// The exact comparison matches only the first closing frame, because the close events
			// assign exactly 1.5 and later frames subtract. Between 1.5 and 1, smoothstep clamps
			// to 1, so the bar stays full for 0.25 s while the text fades.
			if (this.transitionTime == 1.5f) {
				this.BigText.CrossFadeAlpha(0, Utils.popupFadeTextTime, true);
				this.SmallText.CrossFadeAlpha(0, Utils.popupFadeTextTime, true);
				this.UnlockText.CrossFadeAlpha(0, Utils.popupFadeTextTime, true);
				this.AchievementText.CrossFadeAlpha(0, Utils.popupFadeTextTime, true);
				this.BackgroundPanel.localScale = Vector3.one;
			} else if (this.transitionTime > 0) {
				this.BackgroundPanel.localScale = new Vector3(1f, Utils.smoothstep(0, 1f, this.transitionTime), 1f);
			} else {
				this.transitioning = false;
				this.BackgroundPanel.localScale = Vector3.zero;
			}
			this.transitionTime -= Time.deltaTime * this.speedFactor;
		}
	}

	void EventLevelWon()
	{
		// One achievementSymbol per PlayMode step: none in mode 0, one in mode 1 and two in mode
		// 2.
		if (GameService.Instance.playerAccount.PlayMode == 0) {
			this.BigText.text = "CLEAR!";
			this.AchievementText.text = string.Empty;
		}
		if (GameService.Instance.playerAccount.PlayMode == 1) {
			this.BigText.text = "CLEAR!";
			this.AchievementText.text = Utils.achievementSymbol;
		}
		if (GameService.Instance.playerAccount.PlayMode == 2) {
			this.BigText.text = "CLEAR!";
			this.AchievementText.text = Utils.achievementSymbol+Utils.achievementSymbol;
		}
		this.UnlockText.text = string.Empty;

		Debug.Log(GameService.Instance.playerAccount.GetCompletedLevels() + " vs. " + GameService.Instance.playerAccount.LastCompletedLevels);
		// The unlock line appears only when the completed count rose past LastCompletedLevels and
		// now equals exactly unlockMode1At (10) or unlockMode2At (20).
		if ( GameService.Instance.playerAccount.GetCompletedLevels() > GameService.Instance.playerAccount.LastCompletedLevels )
		{
		  if ( (GameService.Instance.playerAccount.GetCompletedLevels() == Utils.unlockMode1At) || (GameService.Instance.playerAccount.GetCompletedLevels() == Utils.unlockMode2At) )
		  {
			  this.UnlockText.text = "You unlocked a new play mode!";
			  Debug.Log("UNLOCKED NEW");
		  }
		}

		if (GameService.Instance.queuedLevel >= GameService.Instance.Levels.Count-1) {
			this.SmallText.text = "You beat the last level! Press "+Utils.backButtonName+" to return to main menu";
		} else {
			this.SmallText.text = "Press "+Utils.actionButtonName+" to continue, "+Utils.backButtonName+" to return to main menu";
		}
		// A win starts at -0.5 * 2 = -1, a 0.5 s wait before the bar grows; a loss starts at -3, a
		// 1.5 s wait.
		this.transitionTime = Utils.wonPopupDelayTime * -1f * this.speedFactor;
		this.show = true;
		this.transitioning = true;

		MasterAudio.PlaySound("ui_popup_open_delayed_won");
		if (GameService.Instance.playerAccount.PlayMode != 2) {
			MasterAudio.PlaySound("win");
		}
	}
	void EventLevelLost()
	{
		this.UnlockText.text = string.Empty;
		this.AchievementText.text = string.Empty;
		// STUCK? with the cheat offer appears after attemptsToCheat (10) attempts, except on the
		// last level.
		if (GameService.Instance.attempts < Utils.attemptsToCheat || GameService.Instance.queuedLevel >= GameService.Instance.Levels.Count-1) {
			this.BigText.text = "FAIL!";
			this.SmallText.text = "Press "+Utils.actionButtonName+" to retry, "+Utils.backButtonName+" to return to main menu";
		} else {
			this.BigText.text = "STUCK?";
			this.SmallText.text = "Press "+Utils.cheatButtonName+" to cheat and continue, "+Utils.actionButtonName+" to retry, "+Utils.backButtonName+" to return to main menu";
		}
		this.transitionTime = Utils.lostPopupDelayTime * -1f * this.speedFactor;
		this.show = true;
		this.transitioning = true;
		MasterAudio.PlaySound("ui_popup_open_delayed_lost");
	}

	void EventLevelStart(Level _level)
	{
		// Ignored when the popup is not shown, so a start without a popup neither animates nor
		// plays the close sound.
		if (!this.show) {
			return;
		}
		this.transitionTime = 1.5f;
		this.show = false;
		this.transitioning = true;

		MasterAudio.PlaySound("ui_popup_close");
	}
	void EventLevelHide()
	{
		// Same guard as on level start, so a hide also closes only a shown popup.
		if (!this.show) {
			return;
		}
		this.transitionTime = 1.5f;
		this.show = false;
		this.transitioning = true;
		
		MasterAudio.PlaySound("ui_popup_close");
	}
}
