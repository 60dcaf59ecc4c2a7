/*
 * Fills one level selection button. Init stores the lock, cheat and achievement state, toggles the
 * matching indicators, resets the highlight and builds the achievement text. SetHighlight fades
 * the backdrop, and SetAchievementText overwrites that text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiLevelButton : MonoBehaviour
{
    public Text LevelText;
    public Text AchievementText;
    public Graphic LockedIndicator;
    public Graphic CheatedIndicator;
    public Graphic Backdrop;

    bool locked;
    bool cheated;
    int achievement;

    public void Init(string _txt, bool _locked, bool _cheated, int _achievement)
    {
        locked = _locked;
        cheated = _cheated;
        achievement = _achievement;

        LevelText.text = _txt;
        if (locked) {
            LockedIndicator.enabled = true;
        }
        else {
            LockedIndicator.enabled = false;
        }

        if (cheated) {
            CheatedIndicator.enabled = true;
        }
        else {
            CheatedIndicator.enabled = false;
        }

        SetHighlight(false);

        AchievementText.text = string.Empty;
        // Locked or cheated levels show no symbols. Otherwise the symbol repeats achievement
        // times, so 3 gives three symbols and 0 or less leaves the text empty.
        if (!cheated && !locked) {
            for (int i = 1; i <= achievement; i++) {
                AchievementText.text += Utils.achievementSymbol;
            }
        }
    }

    public void SetHighlight(bool _highlight)
    {
        if (_highlight) {
            Backdrop.CrossFadeAlpha(1.0f, 0.2f, true);
        }
        else {
            // Unhighlighted buttons keep the backdrop at half alpha.
            Backdrop.CrossFadeAlpha(0.5f, 0.2f, true);
        }
    }

    public void SetAchievementText(string _txt)
    {
        AchievementText.text = _txt;
    }
}
