/*
 * Holds game-wide tuning values as mutable static fields read by menus and popups, plus two easing
 * helpers.
 */
using UnityEngine;

public static class Utils
{
	/// <summary>
	/// Has no initializer, so it is 0 until assigned; at 0, any nonzero horizontal axis counts as a
	/// press in the side menus.
	/// </summary>
	public static float axisMenuThreshold;

	public static string cheatButtonName = "Ⓧ";
	public static string actionButtonName = "Ⓐ";
	public static string backButtonName = "Ⓑ";

	public static float levelTransitionOffset = -100f;

	public static float popupFadeBarTime = 0.5f;
	public static float popupFadeTextTime = 0.1f;
	public static float lostPopupDelayTime = 1.5f;
	public static float wonPopupDelayTime = 0.5f;
	public static float levelPanelFadeTime = 0.5f;

	public static float menuNewGameTransitionOffset = -460f;
	public static float menuNewGameTransitionTime = 0.5f;

	public static float menuLevelButtonWidth = 120f;
	public static float menuLevelButtonOffset = 585f;
	public static float menuLevelButtonSelectSpeed = 5;

	public static float menuDisabledOffset = 650f;

	public static int attemptsToCheat = 10;
	public static int unlockMode1At = 10;
	public static int unlockMode2At = 20;

	public static string achievementSymbol = "★";

	public static float fluidSoundHighVelocityThreshold = 8f;
	public static float fluidSoundMediumVelocityThreshold = 4f;

	public static float bodyStrainWarningFactor = 0.5f;
	public static float bodyStrainWarningFadeOutTime = 0.125f;

	/// <summary>
	/// Quintic ease 6x^5 - 15x^4 + 10x^3 after mapping x into 0..1; halfway gives 0.5. Swapping the
	/// edges reverses the curve, as the main menu does for its slide-in.
	/// </summary>
	public static float smoothstep (float edge0, float edge1, float x) {
		x = Mathf.Clamp01((x - edge0) / (edge1 - edge0));
		return x * x * x  * (x * (x * 6f - 15f) + 10f);
	}

	public static float drunkMode1gravityFactor = 4f;
	public static float drunkMode2gravityFactor = 7f;
	public static float drunkMode2SpeedFactor = 2f;
	public static int voxProbability = 4;
	public static float feetDistanceTiringThreshold = 7f;
	public static float airTimeConfusionTimeThreshold = 2.5f;
	public static float fallingPositionThreshold = -5f;

	public static float feetDistanceCrossedThreshold = 1.5f;

	public static float drunkPitchMovement = 0.1f;

	/// <summary>
	/// A parabolic arc that repeats every 1 of phase: 0 at whole numbers, scale at .5 and 0.75 *
	/// scale at .25. A negative phase leaves a negative remainder, so the result falls below 0.
	/// </summary>
	public static float bounce(float phase, float scale) {
		float mpha = phase % 1f * 2f - 1f;
		return (1f - mpha * mpha) * scale;
	}
}
