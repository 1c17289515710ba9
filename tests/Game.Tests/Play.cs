using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the host does: its scenes, its frames and its commands, with an empty save and
/// what the host prints kept for the checks.
/// </summary>
public abstract class Play
{
    protected StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        PlayerPrefs.file = null;
        GameData.Player = new GameData.PlayerData();
        GameData.World = new GameData.WorldData();
        GameLogic.viewAd = false;
        Ads.timekeeping = 0;
        Program.Start();
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Program.Run(line);
    }

    protected static string Text(string path)
    {
        return Program.Find(path).gameObject.GetComponent<Text>().text;
    }

    protected static bool Active(string path)
    {
        Transform found = Program.Find(path);
        return found != null && found.gameObject.activeInHierarchy;
    }

    protected bool Printed(string text)
    {
        return output.ToString().Contains(text);
    }

    // Makes a studio from the menu and enters the game, past the new-player tip. Without rent, no
    // monthly bill stops the clock.
    protected static void Studio(bool rent = false)
    {
        Run("wait 3", "call Menu.OpenNewGameUI", "call Menu.CreateName Pixel Forge", "call Menu.SelectRole 0", "wait 1.5",
            "call GameLogic.CloseNewPlayerTip", "call GameLogic.WorldTimeContinue2");
        if (!rent)
            GameData.Player.DeviceLevel[GameDefine.homeIndex] = 1;
    }

    protected static void WaitFor(string path, float seconds = 900)
    {
        for (float passed = 0; passed < seconds && !Active(path); passed += Program.FrameTime)
            Program.Frame();
        Assert.True(Active(path), path + " did not open");
    }

    // Makes the title set up in the window, through its stages, and publishes it.
    protected static void MakeAndPublish()
    {
        Run("call ChooseGameType.StartMaking");
        WaitFor("Canvas/designResult");
        Run("call ShowDesignResult.CloseWindow");
        WaitFor("Canvas/devResult");
        Run("call ShowDevResult.CloseWindow", "call GameLogic.ChooseArttype -1");
        WaitFor("Canvas/devFinish");
        Run("call DevFinish.CloseWindow", "call ShowGrade.OpenWindow", "call ShowGrade.CloseWindow", "call GameLogic.StartPublish");
    }
}
