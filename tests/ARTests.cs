/*
 * Plays scripted sessions through HostRun and checks the printed output and the files left in
 * run.Data for AR camera mode, the shot and its saved image, sharing, and hiding and sliding the
 * UI. Each test starts from Scripts.FirstRun and appends its own taps, waits, and screen or look
 * commands. The single output string is then cut between command echoes such as "> tap X", which
 * ties each assertion to the state after one step. The using block disposes the run when the test
 * ends.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;
using static Scripts;

/// <summary>AR mode, capture and share, hiding the UI and sliding the menu.</summary>
public class ARTests
{
    [Fact]
    public void ARShowsTheCameraAShotSavesTheARImageAndReturnGoesBackToAR()
    {
        using (var run = new HostRun())
        {
            // The script goes to AR, opens the shot screen, takes a shot and waits 1.5 for it to
            // finish, reopens the shot screen, returns with the base return button and finally
            // goes back to normal, dumping the screen after each stage.
            string o = run.Play(Scripts.FirstRun + @"tap ToARModeButton
screen
tap ReShotButton
screen
tap OnPushShotButton
wait 1.5
screen
tap ReShotButton
tap ARModeUI/Base/OnPushReturnButton
screen
tap ToReturnNormalButton
screen
");
            // Each slice ends at the command that follows its stage, so the dump printed after a
            // tap falls in that tap's slice.
            string ar = Between(o, "> tap ToARModeButton", "> tap ReShotButton");
            Assert.Contains("camera: play", ar);
            Assert.Contains("MovieImage", ar);
            Assert.DoesNotContain("NormalImage", ar);
            string shot = Between(o, "> tap ReShotButton", "> tap OnPushShotButton");
            Assert.Contains("OnPushShotButton [sprite", shot);
            // While the shot screen is up, the bottom buttons must not be printed at all.
            Assert.DoesNotContain("BottomButtonsUI", shot);
            // The shot must leave a file named arImage in the GameSS folder of the run's data
            // directory.
            Assert.True(File.Exists(Path.Combine(run.Data, "GameSS", "arImage")));
            string shotDone = Between(o, "> wait 1.5", "> tap ReShotButton");
            Assert.DoesNotContain("OnPushShotButton [sprite", shotDone);
            Assert.Contains("BottomButtonsUI", shotDone);
            Assert.Contains("MovieImage", shotDone);
            // Returning after a saved shot keeps the movie image and the reshot button, but the
            // camera is paused.
            string back = Between(o, "> tap ARModeUI/Base/OnPushReturnButton", "> tap ToReturnNormalButton");
            Assert.Contains("camera: pause", back);
            Assert.Contains("MovieImage", back);
            Assert.DoesNotContain("OnPushShotButton [sprite", back);
            Assert.Contains("ReShotButton [sprite", back);
            // A null end marker is passed, so this slice is the last stage of the run.
            string normal = Between(o, "> tap ToReturnNormalButton", null);
            Assert.Contains("camera: pause", normal);
            Assert.Contains("NormalImage [sprite:NormalImage]", normal);
            Assert.Contains("ToARModeButton [sprite", normal);
            Assert.DoesNotContain("ReShotButton [sprite", normal);
            // No exception text may appear anywhere in the run's output.
            Assert.DoesNotContain("Exception", o);
        }
    }

    [Fact]
    public void ReturningFromTheShotScreenWithNoARImageGoesToNormalWithTheNormalButtons()
    {
        using (var run = new HostRun())
        {
            // No shot is taken here: the script opens the shot screen, returns at once and waits 1
            // before the dump.
            string o = run.Play(Scripts.FirstRun + "tap ToARModeButton\ntap ReShotButton\ntap ARModeUI/Base/OnPushReturnButton\nwait 1\nscreen\n");
            string normal = After(o, "> screen");
            Assert.Contains("NormalImage [sprite:NormalImage]", normal);
            Assert.Contains("ToARModeButton [sprite", normal);
            // The AR-only return button must be gone, so the normal layout is restored rather than
            // the AR buttons.
            Assert.DoesNotContain("ToReturnNormalButton [sprite", normal);
            Assert.DoesNotContain("ReShotButton [sprite", normal);
        }
    }

    [Fact]
    public void ShareCapturesTheScreenAndSharesTheJapaneseMessageWithTheReviewLinks()
    {
        using (var run = new HostRun())
        {
            // The wait of 2 gives the capture and the share time to print before the run ends.
            string o = run.Play(Scripts.FirstRun + "tap OnTapButton\nwait 2\n");
            string[] shots = Directory.GetFiles(Path.Combine(run.Data, "GameScreenShots"));
            // Exactly one capture file must exist, and the share line must name that same path and
            // report that it exists.
            Assert.Single(shots);
            Assert.Contains("share: こんな娘猫が出たよ！！", o);
            Assert.Contains("android→https://example.com/review/android ios→https://example.com/review/ios", o);
            Assert.Contains("share image: " + shots[0] + " (exists)", o);
        }
    }

    [Fact]
    public void HideTakesTheButtonsAndBannerAwayShowBringsThemBackAndTheSlideSwitchMovesTheMenu()
    {
        using (var run = new HostRun())
        {
            // Two SlideSwitch taps come back to back before a wait of 1, then a third tap is
            // followed by 1.5; each look prints a node's position and scale.
            string o = run.Play(Scripts.FirstRun + @"tap HideUIButton
screen
tap ShowUIButton
screen
tap SlideSwitch
tap SlideSwitch
wait 1
look BottomButtonsUI/Buttons
look SlideSwitch
tap SlideSwitch
wait 1.5
look BottomButtonsUI/Buttons
look SlideSwitch
");
            string hidden = Between(o, "> tap HideUIButton", "> tap ShowUIButton");
            Assert.Contains("ad: banner hide", hidden);
            Assert.Contains("ShowUIButton [sprite", hidden);
            // Hiding must remove both button groups from the dump, leaving the ShowUIButton.
            Assert.DoesNotContain("BottomButtonsUI", hidden);
            Assert.DoesNotContain("LeftSideButtons", hidden);
            string shown = Between(o, "> tap ShowUIButton", "> tap SlideSwitch");
            Assert.Contains("ad: banner show", shown);
            Assert.DoesNotContain("ShowUIButton [sprite", shown);
            Assert.Contains("BottomButtonsUI", shown);
            Assert.Contains("LeftSideButtons", shown);
            // Joining the next look command into the marker ties it to this wait 1, and ending at
            // wait 1.5 keeps the later looks out.
            string slid = Between(o, "> wait 1\n> look", "> wait 1.5");
            // After two taps the menu must sit at y -300 with the switch mirrored to x scale -1;
            // after the third, both are expected back at (0, 0) and scale (1, 1).
            Assert.Contains("BottomButtonsUI/Buttons at (0, -300)", slid);
            Assert.Contains("SlideSwitch at (0, 0) scale (-1, 1)", slid);
            string back = Between(o, "> wait 1.5", null);
            Assert.Contains("BottomButtonsUI/Buttons at (0, 0)", back);
            Assert.Contains("SlideSwitch at (0, 0) scale (1, 1)", back);
        }
    }

    [Fact]
    public void ReturnWithoutAnARImageGoesToNormalAndOtherLanguagesShareInEnglish()
    {
        using (var run = new HostRun())
        {
            // LANG is passed through env so this run plays with an English locale.
            string o = run.Play(Scripts.FirstRun + @"tap ToARModeButton
tap ReShotButton
tap ARModeUI/Base/OnPushReturnButton
screen
tap OnTapButton
wait 2
", env: new Dictionary<string, string> { ["LANG"] = "en_US.UTF-8" });
            string back = Between(o, "> tap ARModeUI/Base/OnPushReturnButton", "> tap OnTapButton");
            Assert.Contains("camera: pause", back);
            Assert.Contains("NormalImage [sprite:NormalImage]", back);
            Assert.DoesNotContain("MovieImage", back);
            // No shot was taken, so no arImage file may exist.
            Assert.False(File.Exists(Path.Combine(run.Data, "GameSS", "arImage")));
            Assert.Contains("share: I got Character like a picture!!!", o);
            // No part of the Japanese message may appear, which leaves the English text as the
            // only share text.
            Assert.DoesNotContain("こんな娘猫", o);
        }
    }
}
