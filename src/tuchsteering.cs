using System;
using UnityEngine;

/// <summary>
/// Touch steering for the truck. PlayerCar_Script enables it in play and disables it under the
/// dialogs.
/// </summary>
[Serializable]
public class tuchsteering : MonoBehaviour
{
    /// <summary>
    /// A finger on the left half of the screen steers: a quarter of the width in is straight
    /// ahead, the left edge is full left (-1) and the middle full right (1). With no finger there
    /// xAxis is 0.
    /// </summary>
    public virtual void Update()
    {
        float quarter = (float) Screen.width / 4;
        PlayerCar_Script.xAxis = 0;
        foreach (Touch touch in Input.touches)
        {
            if (touch.position.x < Screen.width / 2)
                PlayerCar_Script.xAxis = Mathf.Clamp((touch.position.x - quarter) / quarter, -1, 1);
        }
    }
}
