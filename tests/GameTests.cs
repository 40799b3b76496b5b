/*
 * Plays the built example as a separate process for each test and checks the lines it prints for
 * each command. Run writes all the commands at once, closes input so the game's read loop ends,
 * and cuts the output into one chunk per command, each ending with that command's status line. A
 * test therefore indexes a chunk by its command's position. StartsWith on a chunk checks the exact
 * lines that command printed before its status line, and a chunk that starts with player means the
 * command printed nothing.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Each test plays the built example; Run returns what each command printed, status line last.</summary>
public class GameTests
{
    static string[] Run(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", "Example.dll")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using var game = Process.Start(start);
        game.StandardInput.Write(string.Join("\n", commands) + "\n");
        // Closing input makes the game's ReadLine return null, so it leaves its loop and exits.
        game.StandardInput.Close();
        // The output is read in full before waiting, so a full pipe cannot stall the child while
        // the test waits for it to exit.
        var output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        // The lookbehind splits just after each line that starts with player and keeps that line
        // in its chunk; any text after the last status line, such as quit, becomes the final
        // element.
        return Regex.Split(output, @"(?<=^player .*\n)", RegexOptions.Multiline);
    }

    [Fact]
    public void WalkSwapsTheLegsAndSWalksBack()
    {
        // Walking shows the second pair of legs and then the first pair again, and these eight
        // lines start the chunk of each hold.
        const string legs = "Leg1 hidden\nLeg2 hidden\nLeg1_2 shown\nLeg2_2 shown\nLeg1_2 hidden\nLeg2_2 hidden\nLeg1 shown\nLeg2 shown\n";
        var r = Run("hold W 60", "hold S 60");
        Assert.StartsWith(legs + "player (0.00, 0.00, 40.00)", r[0]);
        // S held for the same 60 frames moves back only 0.2, from 40.00 to 39.80.
        Assert.StartsWith(legs + "player (0.00, 0.00, 39.80)", r[1]);
    }

    [Fact]
    public void ATurnsLeftAndDRight()
    {
        var r = Run("hold A 10", "hold D 20");
        // Ten frames of A turn -7 degrees, 0.7 a frame, so 20 frames of D turn 14 and end at +7.
        Assert.Contains("yaw -7.00", r[0]);
        Assert.Contains("yaw 7.00", r[1]);
    }

    [Fact]
    public void PInsideTheButtonsTriggerSwapsTheDoorsOnlyThere()
    {
        var r = Run("enter Button", "exit Button", "hold P 1", "enter Button", "hold P 1", "hold P 1");
        Assert.StartsWith("Tooltip shown\n", r[0]);
        Assert.StartsWith("Tooltip hidden\n", r[1]);
        // Outside the trigger, P prints nothing, so the chunk is only the status line.
        Assert.StartsWith("player", r[2]);
        Assert.StartsWith("Door1 hidden\nDoor2 shown\nDoorSound plays\nTooltip hidden\nButton hidden\nplayer", r[4]);
        // The Button is hidden by then, so another P prints nothing.
        Assert.StartsWith("player", r[5]);
    }

    [Fact]
    public void TheWrongDoorButtonOnlyPlaysItsSound()
    {
        var r = Run("enter WrongDoorButton", "hold P 1", "exit WrongDoorButton");
        Assert.StartsWith("Tooltip shown\n", r[0]);
        Assert.StartsWith("WrongDoorSound plays\nplayer", r[1]);
        Assert.StartsWith("Tooltip hidden\nplayer", r[2]);
    }

    [Fact]
    public void FinishCompletesTheLevelAndStopsThePlayer()
    {
        var r = Run("enter Finish", "hold W 60");
        // The player is hidden, so its script no longer runs, and 60 frames of W leave it at the
        // origin.
        Assert.StartsWith("CompletedSound plays\nCompletedPanel shown\nPlayer hidden\nplayer (0.00, 0.00, 0.00)", r[0]);
        Assert.StartsWith("player (0.00, 0.00, 0.00)", r[1]);
    }

    [Fact]
    public void GameOverLoadsTheLevelSelection()
    {
        Assert.StartsWith("load scene LevelSelect\n", Run("enter GameOverCollider")[0]);
    }

    [Fact]
    public void TheCameraFollowsCameraHeightAlongZ()
    {
        // With the player at 40 along z, the camera sits 20 further, at 60.
        Assert.EndsWith("player (0.00, 0.00, 40.00) yaw 0.00, camera (0.00, 0.00, 60.00)\n", Run("hold W 60")[0]);
    }

    [Fact]
    public void EscapePausesAndResumeGoesOn()
    {
        var r = Run("hold Escape 1", "hold W 60", "click PauseMenu resume", "hold W 60");
        Assert.StartsWith("Pause plays\nPauseMenu shown\n", r[0]);
        // While the game is paused, holding W does not move the player.
        Assert.StartsWith("player (0.00, 0.00, 0.00)", r[1]);
        Assert.StartsWith("PauseMenu hidden\n", r[2]);
        // Contains is used because the leg lines are printed before the status line.
        Assert.Contains("player (0.00, 0.00, 40.00)", r[3]);
    }

    [Fact]
    public void TheClickSoundPlaysItsClipOnTheSoundSource()
    {
        Assert.StartsWith("SoundSource plays Click\n", Run("hold Escape 1", "click PauseMenu PlayClickSound")[1]);
    }

    [Fact]
    public void TheExitDialogOpensAndCloses()
    {
        var r = Run("hold Escape 1", "click PauseMenu openExxitDialog", "click PauseMenu closeExitDialog");
        Assert.StartsWith("ExitDialog shown\n", r[1]);
        Assert.StartsWith("ExitDialog hidden\n", r[2]);
    }

    [Fact]
    public void ThePauseMenuExits()
    {
        var r = Run("hold Escape 1", "click PauseMenu ExitToLevelSelect", "click PauseMenu toNextLevel Level2",
            "click PauseMenu ExitToTitle", "wait 0.1", "wait 0.1", "click PauseMenu ExitGameToDesktop", "wait 0.1", "wait 0.1", "hold W 1");
        // Each load is checked in its own click's chunk, but ExitToTitle's load appears only in
        // the chunk of the second wait after it, r[5].
        Assert.StartsWith("load scene LevelSelect\n", r[1]);
        Assert.StartsWith("load scene Level2\n", r[2]);
        Assert.StartsWith("player", r[3] + r[4]);
        Assert.StartsWith("load scene MainMenu\n", r[5]);
        Assert.StartsWith("player", r[6] + r[7]);
        // Quit comes during the second wait and ends the process, so that chunk has no status line
        // and the final hold never runs.
        Assert.Equal("quit\n", r[8]);
    }

    [Fact]
    public void TheMainMenuLoadsPlaysAndQuits()
    {
        var r = Run("click MainMenu BtnLoadTheScene Level1", "click MainMenu ClickSound", "click MainMenu quitGame", "wait 0.1", "wait 0.1");
        Assert.StartsWith("load scene Level1\n", r[0]);
        Assert.StartsWith("MainMenu plays\n", r[1]);
        Assert.StartsWith("player", r[2] + r[3]);
        // quitGame prints quit only during the second wait, which ends the process.
        Assert.Equal("quit\n", r[4]);
    }

    [Fact]
    public void TheToggleSwitchesFullscreen()
    {
        var r = Run("click Fullscreen toggleFullscreen", "click Fullscreen toggleFullscreen");
        Assert.StartsWith("resolution 1920x1080 fullscreen\n", r[0]);
        // The first click goes fullscreen at the display's 1920x1080, and the second switches to a
        // 1080x500 window.
        Assert.StartsWith("resolution 1080x500 windowed\n", r[1]);
    }
}
