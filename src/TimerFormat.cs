using System;
using UnityEngine;

/// <summary>
/// Sizes and formats the countdown that PlayerCar_Script shows on the HUD.
/// </summary>
[Serializable]
public class TimerFormat
{
    /// <summary>
    /// The font size scales with the shorter screen side, as LevelsMenuScript.GetFontSize does.
    /// Ratio 20 on an 800x480 screen gives 24.
    /// </summary>
    public static int getFontSize(int Ratio)
    {
        return (int) (Mathf.Min((float) Screen.width, (float) Screen.height) / Ratio);
    }

    /// <summary>
    /// Seconds as minutes and two-digit seconds, for example 129 gives "2:09".
    /// </summary>
    public static string FormatTime(int seconds)
    {
        return seconds / 60 + ":" + (seconds % 60).ToString("00");
    }
}
