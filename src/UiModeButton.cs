/*
 * Shows one play-mode tile: a label, lock and chosen marks toggled by enabling their graphics, and
 * a backdrop that fades over 0.2 s, ignoring time scale, to full alpha when highlighted and to
 * half alpha otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiModeButton : MonoBehaviour
{
	public Text ModeText;
	public Graphic LockedIndicator;
	public Graphic ChosenIndicator;

	public Graphic Backdrop;

	private bool locked;
	private bool chosen;

	public void Init(string _txt, bool _locked, bool _chosen) {
		this.locked = _locked;
		this.chosen = _chosen;
		this.ModeText.text = _txt;
		if (this.locked) {
			this.LockedIndicator.enabled = true;
		} else {
			this.LockedIndicator.enabled = false;
		}
		if (this.chosen) {
			this.ChosenIndicator.enabled = true;
		} else {
			this.ChosenIndicator.enabled = false;
		}
		// Init always leaves the tile unhighlighted, so the menu highlights the cursor again after
		// rebuilding.
		this.SetHighlight(false);
	}

	public void SetHighlight(bool _highlight) {
		if (_highlight) {
			this.Backdrop.CrossFadeAlpha(1f, 0.2f, true);
		} else {
			this.Backdrop.CrossFadeAlpha(0.5f, 0.2f, true);
		}
	}

	public void SetChosen(bool _chosen) {
		this.chosen = _chosen;
		if (this.chosen) {
			this.ChosenIndicator.enabled = true;
		} else {
			this.ChosenIndicator.enabled = false;
		}
	}
}
