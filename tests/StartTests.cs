/*
 * Plays a new player's first run with extra screen dumps. It then starts again in the same host
 * run to check that the name and the tutorial cat were kept.
 */
using Xunit;
using static Scripts;

public class StartTests
{
    [Fact]
    public void FirstRunCarriesTheTutorialCatHomeAndASecondStartReturnsToIt()
    {
        using (var run = new HostRun())
        {
            // OK is tapped before any name is typed, so the run can check that an empty name
            // brings no registration prompt.
            string first = run.Play(@"wait 6
screen
tap OnTapStart
wait 4
tap NameSetting/OnPushOKButton
screen
" + Scripts.FirstRun.Substring(Scripts.FirstRun.IndexOf("type")) + "screen\n");
            Assert.Contains("Percentage \"100\"", first);
            Assert.Contains("Tap To Start", first);
            Assert.DoesNotContain("で登録します", Between(first, "> tap NameSetting/OnPushOKButton", "> type"));
            Assert.Contains("NamePlate \"まなみ\"", After(first, "> tap TutorialCloseButton"));
            Assert.Contains("HungryGauge [sprite:HungryGauge] fill=0.5", After(first, "> tap TutorialCloseButton"));
            Assert.Contains("PlayerName\tstring\tタマ", run.Prefs);

            // A second Play on the same run keeps the saved preferences, so the start skips name
            // entry.
            string second = run.Play("wait 6\ntap OnTapStart\nwait 4\nscreen\n");
            Assert.Contains("NamePlate \"まなみ\"", second);
            Assert.DoesNotContain("NameInput", second);
            Assert.DoesNotContain("Exception", first + second);
        }
    }
}
