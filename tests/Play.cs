/*
 * Gives every test one way in: Start resets saved preferences, logs out of Facebook, seeds Unity's
 * random numbers and rebuilds the scene. Run then feeds commands to Program.Command and returns
 * the console text they wrote. The assembly attribute turns off parallel runs, because all tests
 * share GameController.instance, the console writer and PlayerPrefs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the host and runs a player's commands, returning what they printed.
static class Play
{
    public static GameController Game => GameController.instance;

    public static void Start(bool tutorialDone = true, int seed = 1)
    {
        // Deleting all PlayerPrefs first drops scores, toggles and the tutorial flag left by an
        // earlier test.
        PlayerPrefs.DeleteAll();
        if (tutorialDone) PlayerPrefs.SetInt("tutorialDone", 1);
        Facebook.Unity.FB.LogOut();
        // Seeding here makes random spawns and army arrival repeat for the same seed.
        UnityEngine.Random.InitState(seed);
        Scene.Build();
    }

    public static string Run(params string[] commands)
    {
        StringWriter output = new StringWriter();
        // A fresh writer per call makes the result hold only this call's output; the console stays
        // redirected afterwards.
        Console.SetOut(output);
        foreach (string command in commands) Program.Command(command);
        return output.ToString();
    }

    /// <summary>
    /// Placing is two commands: set the spawn item's level, then click the cell.
    /// </summary>
    public static string Place(int level, string cell) => Run("Spawn SetItem " + level, "down " + cell);
}
