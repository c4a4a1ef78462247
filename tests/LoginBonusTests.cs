/*
 * Checks the daily login bonus by faking one day away. NextDay plays the first run, moves the
 * saved login date back a day and appends extra save lines; each test then relaunches with Arrive.
 * The tests read the card, the reward dialogs and the prefs. GetBonusItemCount is set to a
 * different slot in each test to reach a different reward: money at 9, food at 1, a toy at 2.
 * LoginDate reads the saved date back, so a test can check that it became today.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;
using static Scripts;

/// <summary>The login bonus card on a new day, its stamp and its reward.</summary>
public class LoginBonusTests
{
    /// <summary>
    /// Waits out the title and taps start; it opens each relaunch.
    /// </summary>
    const string Arrive = "wait 6\ntap OnTapStart\n";

    [Fact]
    public void ANewDaysCardStampsTodayAndItsMoneyKeepsItAwayTillTomorrow()
    {
        using (var run = NextDay("GetBonusItemCount\tint\t9"))
        {
            // Screens are taken during the card's animation, after it, and after a pause and
            // resume. This shows the card replaying on resume until it is claimed, and not after.
            string output = run.Play(Arrive + "wait 1.5\nscreen\nwait 1\nscreen\npause\nresume\nscreen\nwait 2\n"
                + "tap LoginBonusOkButton\nscreen\ntap OkButton\nwait 1\npause\nresume\nwait 3\nscreen\n");
            string[] screens = Screens(output);
            // Slot 8 shows its got icon and is followed by slot 9's value. The line appended after
            // this text decides whether slot 9's icon is still empty or already stamped.
            string got8 = "BonusItem_8\n          GetIcon [sprite:GetIcon]\n        BonusItem_9\n          ValueText \"10,000\"\n";
            Assert.Contains(got8 + "          GetIcon\n", screens[0]);   // stamps 0–8 got, today's not yet
            Assert.DoesNotContain("LoginBonusOkButton", screens[0]);
            Assert.Contains(got8 + "          GetIcon [sprite:GetIcon]\n      LoginBonusOkButton", screens[1]);
            Assert.Contains("LoginBonusCard", screens[2]);                // resume plays the card again
            Assert.DoesNotContain("LoginBonusOkButton", screens[2]);
            Assert.Contains("InfoText \"お金を10,000円入手しました。\"", screens[3]);
            Assert.DoesNotContain("LoginBonusCard", screens[4]);          // claimed: resume shows nothing
            Assert.Contains("MoneyData\tstring\t10000", run.Prefs);
            Assert.Contains("GetBonusItemCount\tint\t0", run.Prefs);       // 9 wraps to 0
            Assert.Contains("LoginDayCount\tint\t1", run.Prefs);           // one more login day
            Assert.Equal(DateTime.Today, LoginDate(run));

            // A second launch on the same day must not bring the card back.
            string again = run.Play(Arrive + "wait 3\nscreen\n");
            Assert.DoesNotContain("LoginBonusCard", again);
            Assert.DoesNotContain("Exception", output + again);
        }
    }

    [Fact]
    public void AFoodRewardGoesToTheChosenRoomsCat()
    {
        using (var run = NextDay("GetBonusItemCount\tint\t1"))
        {
            // After the claim, the food reward asks for a room. Room 0, where まなみ lives, is chosen
            // and confirmed.
            string output = run.Play(Arrive + "wait 3\ntap LoginBonusOkButton\nscreen\ntap OkButton\nwait 4\nscreen\n"
                + "tap ByeCharacterOnRoomUI/Base/SelectRoom_0/OnSelectRoom\nscreen\ntap YesButton\nwait 4\n");
            string[] screens = Screens(output);
            Assert.Contains("InfoText \"キャットフードを、3個入手しました。\\nアイテムの送り先を選んで下さい。\"", screens[0]);
            Assert.Contains("TitleText \"どの部屋に送る？\"", screens[1]);
            Assert.Contains("InfoText \"まなみが居る部屋に、\\nキャットフードを送ります。\\n宜しいですか？\"", screens[2]);
            // Room 0 gets three of the first food, and the slot counter moves from 1 to 2.
            Assert.Contains("PossessionFood_0_0\tint\t3", run.Prefs);
            Assert.Contains("GetBonusItemCount\tint\t2", run.Prefs);
            Assert.Equal(DateTime.Today, LoginDate(run));
            Assert.DoesNotContain("Exception", output);
        }
    }

    [Fact]
    public void ARoomOwningTheToyCannotTakeItAndDiscardingStillStampsTheDay()
    {
        using (var run = NextDay("GetBonusItemCount\tint\t2", "BuyToy_0_0\tint\t1"))
        {
            // BuyToy_0_0 already marks the toy as owned in room 0, so that room's button is off
            // and its tap is refused. Going back discards the item.
            string output = run.Play(Arrive + "wait 3\ntap LoginBonusOkButton\ntap OkButton\nwait 4\nscreen\n"
                + "tap ByeCharacterOnRoomUI/Base/SelectRoom_0/OnSelectRoom\n"
                + "tap ByeCharacterOnRoomUI/Base/OnPushReturnButton\nscreen\ntap YesButton\nwait 4\nscreen\n");
            string[] screens = Screens(output);
            Assert.Contains("SelectRoom_0\n        OnSelectRoom [sprite:RoomReleased] (off)", screens[0]);
            Assert.Contains("tap: ByeCharacterOnRoomUI/Base/SelectRoom_0/OnSelectRoom is disabled", output);
            Assert.Contains("アイテムを破棄して部屋へ移動します。", screens[1]);
            Assert.DoesNotContain("SelectRoom_0", screens[2]);
            // Discarding still moves the slot from 2 to 3 and stamps today.
            Assert.Contains("GetBonusItemCount\tint\t3", run.Prefs);
            Assert.Equal(DateTime.Today, LoginDate(run));
            Assert.DoesNotContain("Exception", output);
        }
    }

    /// <summary>A player after the first run whose last login was a day ago, with these save lines added.</summary>
    static HostRun NextDay(params string[] lines)
    {
        var run = new HostRun();
        run.Play(Scripts.FirstRun);
        string path = Path.Combine(run.Data, "playerprefs.txt");
        // The saved login date is a binary DateTime value, so subtracting TicksPerDay makes it
        // yesterday. Replace swaps every occurrence of that number in the text.
        long date = long.Parse(Regex.Match(run.Prefs, "LoginDateTime\tstring\t(-?\\d+)").Groups[1].Value);
        string prefs = run.Prefs.Replace(date.ToString(), (date - TimeSpan.TicksPerDay).ToString());
        // The extra lines are written after the shifted save, ending with a newline.
        File.WriteAllText(path, prefs + string.Join("\n", lines) + "\n");
        return run;
    }

    static DateTime LoginDate(HostRun run)
    {
        // FromBinary turns the saved number back into a DateTime, and Date drops the time so it
        // compares with DateTime.Today.
        return DateTime.FromBinary(long.Parse(Regex.Match(run.Prefs, "LoginDateTime\tstring\t(-?\\d+)").Groups[1].Value)).Date;
    }
}
