using System;
using System.IO;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>Starts a scene of the example's build settings and runs its commands, keeping what they print.</summary>
static class Game
{
    static readonly StringWriter output = new StringWriter();

    /// <summary>A new run, as a new process starts: the game's statics as at launch, no ad ready.</summary>
    public static string Start(string scene)
    {
        PlayerCar_Script.isCrashed = false;
        PlayerCar_Script.isParkingGear = true;
        PlayerCar_Script.ForwardButtonPressed = PlayerCar_Script.BrakeButtonPressed = false;
        PlayerCar_Script.throttleValue = PlayerCar_Script.brakeValue = PlayerCar_Script.xAxis = 0;
        Advertisement.ready = HZInterstitialAd.available = false;
        Console.SetOut(output);
        output.GetStringBuilder().Clear();
        Program.Start(scene);
        return output.ToString();
    }

    public static string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
            Program.Run(command);
        return output.ToString();
    }

    public static T Script<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
