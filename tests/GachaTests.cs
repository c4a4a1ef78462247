/*
 * Plays the gacha flow through HostRun with a fixed seed, checking dumps, sounds and saved
 * preferences for the payment and the draw clip. Each later test follows what becomes of the drawn
 * cat: kept for the next start, carried to a room, put in a case or given back. Scripts are built
 * from the shared Draw and Decline strings. Tests trim them with Substring, or rewrite them with
 * Replace to put screen commands where a test needs them. Screens splits the output on each screen
 * echo, so a test reads the state after each dump by index.
 */
using System.IO;
using Xunit;

/// <summary>
/// The gacha. Seed 3: the tutorial cat まなみ in room 0 (the only room), then draws めぐ, はるか.
/// </summary>
public class GachaTests
{
    /// <summary>
    /// Every Play call in this class passes this seed, so each run draws the same cats in the same
    /// order.
    /// </summary>
    internal const int Seed = 3;

    /// <summary>Main room (rooms full) to gacha, past the notice; pay, pull the handle, wait out the clip.</summary>
    internal const string Draw = @"tap OnPushGoToPetShopButton
wait 4
tap OnPushGoToGachaButton
wait 4
tap OkButton
tap PlayGachaComfirmationWindow/OnPushYesButton
tap OnTouchedHandle
wait 5
";

    /// <summary>The first words closed and the share offer declined: the result buttons remain.</summary>
    internal const string Decline = "tap OnPushTextFrame\nwait 1\ntap NoButton\n";

    /// <summary>s[n]: what followed the n-th `screen`.</summary>
    internal static string[] Screens(string output) { return output.Split("> screen"); }

    [Fact]
    public void DrawPaysThePriceAndPlaysFlashCatLightBallAndFirstWords()
    {
        using (var run = new HostRun())
        {
            // The first Replace adds a dump before the payment is confirmed. The second turns wait
            // 5 into waits of 2.7, 1 and 1 with a dump after each. So s[2], s[3] and s[4] show the
            // clip at 2.7, 3.7 and 4.7.
            string[] s = Screens(run.Play(Scripts.FirstRunWithMoney + Draw.Replace("tap PlayGacha", "screen\ntap PlayGacha").Replace("wait 5\n",
                "wait 2.7\nscreen\nwait 1\nscreen\nwait 1\nscreen\n"), Seed));
            Assert.Contains("1,000円でガチャを回します。 \\nよろしいですか？", s[1]);
            Assert.Contains("sound: oven-dial1_01\nsound: oven-dial2_01\nsound: oven-dial4_01\nsound: po-n_01\nsound: falled_ball_SE_01\nsound: shine1_01", s[1]);
            Assert.Contains("Flush [sprite:white]", s[2]);
            Assert.DoesNotContain("DrawCharacter", s[2]);
            // Money falls from the 9,999,999 that FirstRunWithMoney shows in the care tests to
            // 9,998,999, one draw of 1,000.
            Assert.Contains("MoneyText \"9,998,999\"", s[2]);
            Assert.Contains("DrawCharacter(Clone) [sprite:megu_baby]", s[3]);
            Assert.Contains("LightBall (playing)", s[3]);
            // The drawn cat and the light ball appear only between the 2.7 and 3.7 marks.
            Assert.DoesNotContain("LightBall (playing)", s[2]);
            Assert.Contains("SerifText \"[born] はじめまして、めぐだにゃ\"", s[4]);
            Assert.Contains("MoneyData\tstring\t9998999", run.Prefs);
        }
    }

    [Fact]
    public void ADrawnCatIsSavedAtOnceAndTheNextStartLeadsBackToIt()
    {
        using (var run = new HostRun())
        {
            // The first run quits right after the draw, leaving the drawn cat in the saved
            // preferences.
            run.Play(Scripts.FirstRunWithMoney + Draw + "quit\n", Seed);
            Assert.Contains("GachaCharacter\tint\t1", run.Prefs);

            // The second Play has no FirstRun prefix, so it starts from the saved data; after
            // tapping OnTapStart it must be back at the gacha with the same cat.
            string second = run.Play("wait 6\ntap OnTapStart\nwait 5\nscreen\n", Seed);
            Assert.Contains("music: gacha_BGM_01", second);
            Assert.Contains("DrawCharacter(Clone) [sprite:megu_baby]", second);
            Assert.Contains("OnPushCarryHomeButton", second);
        }
    }

    [Fact]
    public void WithoutMoneyTheDrawIsRefusedAndNoGoesBackToTheShop()
    {
        using (var run = new HostRun())
        {
            // With no money, the handle pull is replaced by a dump of the refusal, OkButton and a
            // wait, then a second attempt that answers No.
            string[] s = Screens(run.Play(Scripts.FirstRun + Draw.Replace("tap OnTouchedHandle\nwait 5\n",
                "screen\ntap OkButton\nwait 4\nscreen\ntap OnPushGoToGachaButton\nwait 4\ntap OkButton\ntap PlayGachaComfirmationWindow/OnPushNoButton\nwait 4\nscreen\n"), Seed));
            Assert.Contains("InfoText \"所持金が足りません。\"", s[1]);
            Assert.DoesNotContain("PlayGachaComfirmationWindow", s[1]);
            Assert.Contains("PetShopBackGround", s[2]);
            Assert.Contains("PetShopBackGround", s[3]);
            Assert.Contains("MoneyText \"0\"", s[3]);
            // No drawn cat may be saved when the draw never happened.
            Assert.DoesNotContain("GachaCharacter", run.Prefs);
        }
    }

    [Fact]
    public void CarryHomeTakesTheCatToAnEmptyRoomAsABabyAndGoesThere()
    {
        using (var run = new HostRun())
        {
            // A second room is rented and chosen first; with a free room the script pays without
            // tapping OkButton, unlike Draw, and carry home needs no room choice.
            string[] s = Screens(run.Play(Scripts.FirstRunWithMoney + @"tap OnGoToSelectRoomView
wait 4
tap OnPushRentalRoomButton
tap RentalRoomCofirmationWindow/OnPushYesButton
tap RoomSelectUI/Base/SelectRoom_1/OnSelectRoom
tap YesButton
wait 4
tap PlayGachaComfirmationWindow/OnPushYesButton
tap OnTouchedHandle
wait 5
" + Decline + "tap OnPushCarryHomeButton\nscreen\ntap YesButton\nwait 4\nscreen\n", Seed));
            Assert.Contains("めぐを部屋に送りました。\\n部屋に移動しますか？", s[1]);
            Assert.Contains("NamePlate \"めぐ\"", s[2]);
            Assert.Contains("Baby [sprite:megu_baby]", s[2]);
            // The new cat is saved in room 1 with its own gauges, and room 1 becomes the current
            // room.
            foreach (string line in new[] { "StayCharacterInRoom_1\tint\t1", "HungryValue_1\tfloat\t0.49", "LoveryValue_1\tfloat\t0.5",
                "GrowthLevel_1\tint\t0", "GetCharacter_1_0\tint\t1", "NowOnRoomNo\tint\t1" })
                Assert.Contains(line, run.Prefs);
            Assert.DoesNotContain("GachaCharacter", run.Prefs);
        }
    }

    [Fact]
    public void CarryHomeWithEveryRoomFullReplacesTheChosenRoomsCat()
    {
        using (var run = new HostRun())
        {
            // Room 0 is the only room, so carry home first shows the full notice; room 0 is then
            // picked for the farewell and confirmed twice.
            string[] s = Screens(run.Play(Scripts.FirstRunWithMoney + Draw + Decline + @"tap OnPushCarryHomeButton
screen
tap YesButton
wait 4
tap ByeCharacterOnRoomUI/Base/SelectRoom_0/OnSelectRoom
tap YesButton
wait 1
screen
tap YesButton
wait 4
screen
", Seed));
            Assert.Contains("部屋が満室です。", s[1]);
            Assert.Contains("まなみとお別れして、\\nめぐを部屋に送りました。", s[2]);
            Assert.Contains("Baby [sprite:megu_baby]", s[3]);
            // Room 0 now holds the new cat, with the same hunger of 0.49 as a cat carried to a
            // free room.
            foreach (string line in new[] { "StayCharacterInRoom_0\tint\t1", "HungryValue_0\tfloat\t0.49", "GetCharacter_1_0\tint\t1" })
                Assert.Contains(line, run.Prefs);
            Assert.DoesNotContain("GachaCharacter", run.Prefs);
        }
    }

    [Fact]
    public void ToACaseFillsAFreeCaseAndWithAllFullReplacesTheChosenOne()
    {
        using (var run = new HostRun())
        {
            // After StockTests.RentCase, Draw is cut to start at its gacha tap, and the second
            // draw is cut to start at its OkButton.
            string[] s = Screens(run.Play(Scripts.FirstRunWithMoney + StockTests.RentCase + Draw.Substring(Draw.IndexOf("tap OnPushGoToGacha")) + Decline + "tap OnPushStockButton\nscreen\ntap NoButton\nwait 1\nscreen\n"
                + Draw.Substring(Draw.IndexOf("tap OkButton")) + Decline + @"tap OnPushStockButton
tap YesButton
wait 4
tap ByeCharacterOnStockUI/Base/StockContainer0/OnSelectStock
tap YesButton
wait 1
tap YesButton
wait 4
screen
", Seed));
            Assert.Contains("めぐをケースに預けました。", s[1]);
            // s[2] spans from the second dump through the whole second draw and its stock tap up
            // to the last dump, which is why the full message is found there.
            Assert.Contains("部屋、ケースがいっぱいです。", s[2]);
            Assert.Contains("Icon [sprite:haruka_icon]", s[3]);
            // Case 0 ends up holding the second cat drawn with this seed.
            Assert.Contains("StayCharacterInStocker_0\tint\t2", run.Prefs);
            Assert.DoesNotContain("GachaCharacter", run.Prefs);
        }
    }

    [Fact]
    public void GiveBackMakesTheCatCryAndConfirmedItIsGoneWithItsCache()
    {
        using (var run = new HostRun())
        {
            // The give-back button is tapped twice, answered No and then Yes.
            string[] s = Screens(run.Play(Scripts.FirstRunWithMoney + Draw + Decline + @"tap OnPushReturnCharacterButton
screen
tap NoButton
screen
tap OnPushReturnCharacterButton
tap YesButton
wait 1
screen
", Seed));
            // The cat must cry while the give-back question is open, and smile again after No.
            Assert.Contains("cry [sprite:megu_baby_cry]", s[1]);
            Assert.Contains("この子をお店に返します。", s[1]);
            Assert.Contains("smile [sprite:megu_baby_smile]", s[2]);
            // After Yes, the drawn cat is gone from the dump and from the saved preferences.
            Assert.DoesNotContain("DrawCharacter", s[3]);
            Assert.DoesNotContain("GachaCharacter", run.Prefs);
        }
    }

    [Fact]
    public void AfterTheTutorialADrawShowsItsButtonsAndSharingPays50000()
    {
        using (var run = new HostRun())
        {
            // The first Play runs only FirstRun, with the seed.
            run.Play(Scripts.FirstRun, Seed);
            // A player with 1,000 in hand: the saved money the game loads at start.
            File.AppendAllText(Path.Combine(run.Data, "playerprefs.txt"), "MoneyData\tstring\t1000\n");
            // The second session starts from the saved data with 1,000 in hand. It draws once,
            // closes the first words and dumps the screen before and after accepting the share
            // offer.
            string output = run.Play("wait 6\ntap OnTapStart\nwait 5\n" + Draw + "tap OnPushTextFrame\nwait 1\nscreen\ntap YesButton\nscreen\n", Seed);
            string[] s = Screens(output);
            Assert.Contains("OnPushCarryHomeButton", s[1]);
            Assert.Contains("皆にシェアすると、\\n50,000円をプレゼント！", s[1]);
            // The draw takes the whole 1,000, and the share then raises the money from 0 to
            // 50,000.
            Assert.Contains("MoneyText \"0\"", s[1]);
            // The share line must be printed right after the Yes tap echo.
            Assert.Contains("> tap YesButton\nshare: ", output);
            Assert.Contains("MoneyText \"50,000\"", s[2]);
            Assert.Contains("MoneyData\tstring\t50000", run.Prefs);
            Assert.DoesNotContain("Exception", output);
        }
    }
}
