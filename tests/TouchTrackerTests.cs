/*
 * Drives TouchTracker directly with made-up touches and reads the PlayerCar_Script statics it
 * writes. Tests run one at a time across the assembly because they share those statics, the
 * captured console writer and the loaded scene.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TouchTrackerTests
{
    /// <summary>A finger at a GUI point, measured from the top-left as the pedal rects are.</summary>
    static Touch Finger(int id, float x, float y) => new Touch { fingerId = id, position = new Vector2(x, Screen.height - y) };

    [Fact]
    public void PedalsFollowTheirFingersAndTheToggleFlipsTheGearOnLanding()
    {
        Game.Start("level1");
        Game.Run("show");

        // Constructing a tracker is the finger landing, and landing on the accelerator sets full
        // forward throttle.
        var accelerator = new TouchTracker(Finger(0, 750, 400));
        Assert.True(PlayerCar_Script.ForwardButtonPressed);
        Assert.Equal(1, PlayerCar_Script.throttleValue);
        // Landing on the toggle leaves parking gear, so the accelerator's next update reports a
        // throttle of -1.
        new TouchTracker(Finger(1, 720, 240));
        Assert.False(PlayerCar_Script.isParkingGear);
        accelerator.Update(Finger(0, 750, 400));
        Assert.Equal(-1, PlayerCar_Script.throttleValue);
        var brake = new TouchTracker(Finger(2, 600, 440));
        Assert.True(PlayerCar_Script.BrakeButtonPressed);
        Assert.Equal(TouchTracker.BrakeTorque, PlayerCar_Script.brakeValue);

        // Sliding finger 0 onto the toggle releases the accelerator but does not flip the gear,
        // since only a landing flips it. The brake held by finger 2 stays on until End is called.
        accelerator.Update(Finger(0, 720, 240));
        Assert.False(PlayerCar_Script.isParkingGear);
        Assert.False(PlayerCar_Script.ForwardButtonPressed);
        Assert.Equal(0, PlayerCar_Script.throttleValue);
        Assert.True(PlayerCar_Script.BrakeButtonPressed);
        brake.End();
        Assert.False(PlayerCar_Script.BrakeButtonPressed);
        Assert.Equal(0, PlayerCar_Script.brakeValue);
    }
}
