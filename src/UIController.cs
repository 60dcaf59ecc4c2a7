/*
 * Drives the fill light's intensity and the menu overlay from game events. Each handler records
 * the current intensity as the start, picks a target of 1.0 or 0.75 and resets transitionTime, and
 * Update blends between the two over one second. Won and lost events set transitionTime negative,
 * so the blend first waits out the popup delay. Update also reads the player account every frame
 * and rewrites the music toggle label only when the setting changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    public Light FillLight;
    public Image alsarexLogo;
    public Text helpText;
    public Text musicEnabledText;
    public Image IntroBlackout;

    private float transitionTime = 0.0f;

    private float startIntensity = 1.0f;
    private float targetIntensity = 1.0f;

    private bool lastMusicState = true;

    void Awake()
    {
        GetComponentInChildren<Canvas>().enabled = true;
    }

    void Start()
    {
        UpdateMusicEnabledInfo(true);
    }

    /// <summary>
    /// Comparing against lastMusicState means the label is only rebuilt on a change. Start passes
    /// true because the label must be filled even when the setting already matches the initial
    /// true.
    /// </summary>
    void UpdateMusicEnabledInfo(bool _force = false)
    {
        if (GameService.Instance.playerAccount.MusicEnabled != 
            lastMusicState || _force) {
            if (GameService.Instance.playerAccount.MusicEnabled) {
                musicEnabledText.text = Utils.cheatButtonName + " Toggle music (on)";
            }
            else {
                musicEnabledText.text = Utils.cheatButtonName + " Toggle music (off)";
            }
            lastMusicState = GameService.Instance.playerAccount.MusicEnabled;
        }
    }

    void Update()
    {

        // While transitionTime is negative the light is left alone. From 0 to 1 it blends: at 0.5,
        // with start 1.0 and target 0.75, the result is 1.0*(1-s)+0.75*s, where s is the
        // smoothstep of 0.5. After that the light is pinned to the target.
        if (transitionTime < 1.0f) {
            if (transitionTime >= 0) {
                float f = startIntensity * (1.0f - Utils.smoothstep(0.0f, 1.0f, transitionTime)) +
                    targetIntensity * Utils.smoothstep(0.0f, 1.0f, transitionTime);
                FillLight.intensity = f;
            }
            transitionTime += Time.deltaTime;
        }
        else {
            FillLight.intensity = targetIntensity;
        }

        UpdateMusicEnabledInfo();
    }

    #region GameEvents

    void EventGameBecameAlive()
    {
        IntroBlackout.CrossFadeAlpha(0.0f, 2.0f, true);
    }

    void EventLevelWon()
    {
        // The negative start delays the dimming by the won popup delay, because the blend only
        // begins once transitionTime climbs back to 0.
        transitionTime = -Utils.wonPopupDelayTime;
        startIntensity = FillLight.intensity;
        targetIntensity = 0.75f;
    }

    void EventLevelLost()
    {
        transitionTime = -Utils.lostPopupDelayTime;
        startIntensity = FillLight.intensity;
        targetIntensity = 0.75f;
    }

    void EventLevelStart(Level _level)
    {
        transitionTime = 0.0f;
        startIntensity = FillLight.intensity;
        targetIntensity = 1.0f;
    }

    void EventMenuStart()
    {
        transitionTime = 0.0f;
        startIntensity = FillLight.intensity;
        targetIntensity = 1.0f;

        alsarexLogo.CrossFadeAlpha(1.0f, 0.5f, true);
        helpText.CrossFadeAlpha(1.0f, 0.5f, true);
        musicEnabledText.CrossFadeAlpha(1.0f, 0.5f, true);
    }

    void EventMenuNewGameStart()
    {
        transitionTime = 0.0f;
        startIntensity = FillLight.intensity;
        targetIntensity = 0.75f;
    }

    void EventMenuNewGameCancel()
    {
        transitionTime = 0.0f;
        startIntensity = FillLight.intensity;
        targetIntensity = 1.0f;
    }

    void EventMenuModeStart()
    {
        transitionTime = 0.0f;
        startIntensity = FillLight.intensity;
        targetIntensity = 0.75f;
    }

    void EventMenuModeCancel()
    {
        transitionTime = 0.0f;
        startIntensity = FillLight.intensity;
        targetIntensity = 1.0f;
    }

    void EventMenuHideAndStartGame()
    {
        alsarexLogo.CrossFadeAlpha(0.0f, 0.5f, true);
        helpText.CrossFadeAlpha(0.0f, 0.5f, true);
        musicEnabledText.CrossFadeAlpha(0.0f, 0.5f, true);
        IntroBlackout.enabled = false;
    }

    void EventLevelHide()
    {
        
    }

    #endregion // GameEvents

}
