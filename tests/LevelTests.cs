/*
 * Drives the level1 scene through the Game harness and checks what each batch of commands prints:
 * pedal and steering touches against wheel torques, the parking, crash and timeout dialogs, pause,
 * and the camera toggle. Game.Start resets the car statics and the ad flags and loads a fresh
 * scene. Each test therefore restarts whenever a click has already left the level. Game.Run
 * returns only the text printed by its own commands, so every assertion checks its own batch.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Name of the player truck's GameObject, used in the move, hit and state commands and in
    /// Game.Script lookups.
    /// </summary>
    const string truck = "sattelzugmaschine_02";

    [Fact]
    public void PedalsSteeringBrakesAndGearsDriveTheWheels()
    {
        Game.Start("level1");
        // Finger 0 holds the accelerator, and the front wheel is read only after the short wait;
        // 12.5 is the torque expected at full throttle.
        Assert.Contains("WheelCollider.motorTorque = 12.5", Game.Run("touch 0 750 400", "wait 0.1", "state FrontLeftWheel"));
        // Finger 1 lands on the gear toggle while finger 0 still holds the accelerator, so the
        // next check expects the same 12.5 torque with its sign flipped.
        Assert.Contains("texture reverse", Game.Run("touch 1 720 240", "show"));
        Assert.Contains("WheelCollider.motorTorque = -12.5", Game.Run("wait 0.1", "state FrontRightWheel"));
        Assert.Contains("WheelCollider.brakeTorque = 10", Game.Run("touch 2 600 440", "wait 0.1", "state FrontLeftWheel"));
        // Lifting fingers 0 and 2 must bring both motor and brake torque back to zero, so released
        // pedals leave nothing applied.
        string released = Game.Run("lift 0", "lift 2", "wait 0.1", "state FrontLeftWheel");
        Assert.Contains("WheelCollider.motorTorque = 0", released);
        Assert.Contains("WheelCollider.brakeTorque = 0", released);
        // RuleTests maps x 0 to -1 and x 399 to nearly 1, so x 100 sits a quarter of the way along
        // the steering span; this touch is expected to give a steer angle of -5.
        Assert.Contains("WheelCollider.steerAngle = -5", Game.Run("touch 3 100 300", "wait 0.1", "state FrontRightWheel"));
        // The space key brakes without any touch, and it is checked on a back wheel, so braking
        // reaches the rear wheels too.
        Assert.Contains("WheelCollider.brakeTorque = 10", Game.Run("key space", "state BackLeftWheel"));
        // Both front wheels are spun to 100 rpm, which is expected to leave the truck in gear 2
        // with an engine pitch of 2.
        string shifted = Game.Run("spin FrontLeftWheel 100", "spin FrontRightWheel 100", "state " + truck);
        Assert.Contains("PlayerCar_Script.CurrentGear = 2", shifted);
        Assert.Contains("AudioSource.pitch = 2", shifted);
    }

    [Fact]
    public void ParkingCompletesTheLevelAndUnlocksTheNext()
    {
        Game.Start("level1");
        // Moving the truck 40 units along z is expected to complete the level at once and print
        // exactly one ad.
        string parked = Game.Run("move " + truck + " 0 0 40");
        Assert.Contains("level completed", parked);
        Assert.Contains("ad StartApp.showAd", parked);
        string dialog = Game.Run("show");
        foreach (string part in new[] { "texture level-cmplted-frame", "button next-btn-off", "button restart-btn-off", "button main-menu-btn-off" })
            Assert.Contains(part, dialog);
        // The saved level1 score must equal the truck's score and be positive, so a completed
        // level is both recorded and nonzero.
        Assert.Equal(Game.Script<PlayerCar_Script>(truck).score, PlayerPrefs.GetInt("level1"));
        Assert.True(PlayerPrefs.GetInt("level1") > 0);
        // Next loads the levels menu at build index 9, and the lock drawn at x 345 must then be
        // gone, which is the next level unlocking per the test name.
        Assert.Contains("scene LevelsMenu (9)", Game.Run("click 390 185"));
        Assert.DoesNotContain("button LevelsMenu/lock 345 ", Game.Run("show"));
        // The next button needs a fresh run, because the previous click has already loaded another
        // scene: restart reloads level1, and main menu goes to Loading.
        Game.Start("level1");
        Assert.Contains("scene level1 (1)", Game.Run("move " + truck + " 0 0 40", "click 380 280"));
        Game.Start("level1");
        Assert.Contains("scene Loading (10)", Game.Run("move " + truck + " 0 0 40", "click 360 370"));
    }

    [Fact]
    public void ACrashShowsTheFailedDialog()
    {
        Game.Start("level1");
        // A hit from a TrafficCar prints the crash line, the glass sound and one ad at once, while
        // the failed dialog is only drawn after the wait.
        string crash = Game.Run("hit " + truck + " TrafficCar");
        Assert.Contains("headhitt", crash);
        Assert.Contains("sound Glass_Break-sound_artist-958181291", crash);
        Assert.Contains("ad StartApp.showAd", crash);
        string dialog = Game.Run("wait 2", "show");
        Assert.Contains("texture failed-frame", dialog);
        // Restart reloads level1; the main-menu branch below starts a new run because this click
        // has left the scene.
        Assert.Contains("scene level1 (1)", Game.Run("click 390 210"));
        Game.Start("level1");
        Assert.Contains("scene Loading (10)", Game.Run("hit " + truck + " TrafficCar", "wait 2", "click 370 320"));
    }

    [Fact]
    public void TheCountdownRunsOutIntoTheFailedDialog()
    {
        Game.Start("level1");
        string hud = Game.Run("show");
        Assert.Contains("box \"level : 1\"", hud);
        Assert.Contains("box \"Time : ", hud);
        // Waiting 160 seconds is meant to run the HUD countdown out, printing the timeover line
        // and one ad.
        string over = Game.Run("wait 160");
        Assert.Contains("timeover", over);
        Assert.Contains("ad StartApp.showAd", over);
        string dialog = Game.Run("show");
        foreach (string part in new[] { "texture failed-frame", "button restart-btn-off", "button main-menu-btn-off" })
            Assert.Contains(part, dialog);
    }

    [Fact]
    public void PauseHoldsThePlayUntilResume()
    {
        Game.Start("level1");
        // The button at 40,40 pauses. Resume at 400,175 must remove the pause frame, and reopening
        // the pause menu offers restart and main menu.
        string paused = Game.Run("click 40 40");
        Assert.Contains("pausedddd", paused);
        Assert.Contains("ad StartApp.showAd", paused);
        string menu = Game.Run("show");
        foreach (string part in new[] { "texture pause-menu-frame", "button resume-btn-off", "button restart-btn-off", "button main-menu-btn-off" })
            Assert.Contains(part, menu);
        Assert.DoesNotContain("pause-menu-frame", Game.Run("click 400 175", "show"));
        Assert.Contains("scene level1 (1)", Game.Run("click 40 40", "click 380 270"));
        Game.Start("level1");
        Assert.Contains("scene Loading (10)", Game.Run("click 40 40", "click 370 360"));
        Game.Start("level1");
        // Escape toggles the pause menu: the first press opens it and the second closes it.
        Assert.Contains("pause-menu-frame", Game.Run("key Escape", "show"));
        Assert.DoesNotContain("pause-menu-frame", Game.Run("key Escape", "show"));
    }

    [Fact]
    public void TheCameraButtonSwitchesBetweenRearAndCabViews()
    {
        Game.Start("level1");
        // Each camera click flips the view, first to the rear position and then to the cab
        // position.
        Assert.Contains("Transform.position = (0, 15, -30)", Game.Run("click 760 40", "state Camera"));
        Assert.Contains("Transform.position = (-0.59, 5.3, 2.9)", Game.Run("click 760 40", "state Camera"));
    }
}
