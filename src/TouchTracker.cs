using System;
using UnityEngine;

/// <summary>
/// Follows one finger for PlayerCar_Script and presses the pedals that playstate draws. A finger
/// inside btnForwardRect holds the accelerator, forward while isParkingGear and backward in
/// reverse; inside btnBrakeRect it holds the brake. A finger that first lands on
/// tglbtnParkingRect flips the gear. A finger that lifts or slides off its pedal releases it.
/// </summary>
[Serializable]
public class TouchTracker
{
    /// <summary>
    /// The brake torque that a held brake pedal puts on the front wheels, as much as the space key
    /// brake.
    /// </summary>
    public static float BrakeTorque = 10;

    public int fingerId;
    public bool isDirty;
    private bool onForward;
    private bool onBrake;

    public TouchTracker(Touch touch)
    {
        fingerId = touch.fingerId;
        if (PlayerCar_Script.tglbtnParkingRect.Contains(GuiPoint(touch)))
            PlayerCar_Script.isParkingGear = !PlayerCar_Script.isParkingGear;
        Update(touch);
    }

    public virtual void Update(Touch touch)
    {
        isDirty = true;
        Vector2 point = GuiPoint(touch);
        Press(PlayerCar_Script.btnForwardRect.Contains(point), PlayerCar_Script.btnBrakeRect.Contains(point));
    }

    public virtual void Clean()
    {
        isDirty = false;
    }

    public virtual void End()
    {
        Press(false, false);
    }

    /// <summary>
    /// Only the pedals this finger is on, or was on, change, so another finger's pedal stays held.
    /// </summary>
    private void Press(bool forward, bool brake)
    {
        if (forward || onForward)
        {
            PlayerCar_Script.ForwardButtonPressed = forward;
            PlayerCar_Script.throttleValue = !forward ? 0 : PlayerCar_Script.isParkingGear ? 1 : -1;
        }
        if (brake || onBrake)
        {
            PlayerCar_Script.BrakeButtonPressed = brake;
            PlayerCar_Script.brakeValue = brake ? BrakeTorque : 0;
        }
        onForward = forward;
        onBrake = brake;
    }

    /// <summary>
    /// A touch is in screen pixels from the bottom-left; the pedal rects are GUI pixels from the
    /// top-left.
    /// </summary>
    private static Vector2 GuiPoint(Touch touch)
    {
        return new Vector2(touch.position.x, Screen.height - touch.position.y);
    }
}
