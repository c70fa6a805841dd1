/*
 * Pins down level rules with parameterised cases: which gear a wheel speed selects, which ad
 * service each dialog tries first, the limit of one ad per load, the crash dialog delay, and the
 * steering span. Cases set the truck's gear or the ad readiness flags after Game.Start, because
 * Start resets those flags to not ready.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RuleTests
{
    const string truck = "sattelzugmaschine_02";

    /// <summary>
    /// From gear 3, 60 rpm is expected to shift to gear 2; from gear 0 the gear stays 0 at 10, 60
    /// and 400 rpm.
    /// </summary>
    [Theory]
    [InlineData(3, 60, 2)]
    [InlineData(0, 60, 0)]
    [InlineData(0, 400, 0)]
    [InlineData(0, 10, 0)]
    public void ShiftGearsPicksTheGearThatFitsOrKeepsIt(int gear, float rpm, int shifted)
    {
        Game.Start("level1");
        Game.Run("show");
        Game.Script<PlayerCar_Script>(truck).CurrentGear = gear;
        Assert.Contains("PlayerCar_Script.CurrentGear = " + shifted, Game.Run("spin FrontLeftWheel " + rpm, "spin FrontRightWheel " + rpm, "state " + truck));
    }

    /// <summary>
    /// Parking prefers Unity Ads and falls back to Heyzap, while a crash prefers Heyzap and falls
    /// back to Unity Ads. With both services ready, a timeout shows Heyzap and pause shows Unity
    /// Ads.
    /// </summary>
    [Theory]
    [InlineData(true, true, "move " + truck + " 0 0 40", "UnityAds")]
    [InlineData(false, true, "move " + truck + " 0 0 40", "Heyzap")]
    [InlineData(true, true, "hit " + truck + " TrafficCar", "Heyzap")]
    [InlineData(true, false, "hit " + truck + " TrafficCar", "UnityAds")]
    [InlineData(true, true, "wait 160", "Heyzap")]
    [InlineData(true, true, "click 40 40", "UnityAds")]
    public void EachDialogAsksTheAdServicesInItsOwnOrder(bool unityAdsReady, bool heyzapAvailable, string command, string shown)
    {
        Game.Start("level1");
        Advertisement.ready = unityAdsReady;
        HZInterstitialAd.available = heyzapAvailable;
        string output = Game.Run(command);
        Assert.Contains("ad " + shown, output);
        // Splitting on "ad " counts the ad lines, and exactly one must appear.
        Assert.Equal(1, output.Split("ad ").Length - 1);
    }

    [Fact]
    public void OneAdAtMostPerLevelLoad()
    {
        Game.Start("level1");
        // The pause uses this load's ad, so the crash that follows shows none; restart reloads
        // level1, and the next pause shows an ad again.
        Assert.Contains("ad ", Game.Run("click 40 40", "click 400 175"));
        Assert.DoesNotContain("ad ", Game.Run("hit " + truck + " TrafficCar", "wait 2"));
        Assert.Contains("ad ", Game.Run("click 390 210", "click 40 40"));
    }

    [Fact]
    public void TheCrashDialogWaitsForItsSecondAndThenStays()
    {
        Game.Start("level1");
        // The failed frame must be absent at 0.9 seconds after the hit, appear at a full second,
        // and still be there five seconds later.
        Assert.DoesNotContain("failed-frame", Game.Run("hit " + truck + " TrafficCar", "show"));
        Assert.DoesNotContain("failed-frame", Game.Run("wait 0.9", "show"));
        Assert.Contains("failed-frame", Game.Run("wait 0.1", "show"));
        Assert.Contains("failed-frame", Game.Run("wait 5", "show"));
    }

    [Fact]
    public void SteeringSpansTheLeftHalfOnly()
    {
        Game.Start("level1");
        // x 0 gives full left and x 399 nearly full right. After finger 3 lifts, a touch at x 500
        // lies past the left half and leaves xAxis at 0.
        Game.Run("touch 3 0 300");
        Assert.Equal(-1, PlayerCar_Script.xAxis);
        Game.Run("touch 3 399 300");
        Assert.InRange(PlayerCar_Script.xAxis, 0.99f, 1);
        Game.Run("lift 3", "touch 4 500 100");
        Assert.Equal(0, PlayerCar_Script.xAxis);
    }
}
