/*
 * Checks stock cases in the pet shop: renting them, what the case screen shows, and taking a drawn
 * cat home. Scripts are built from FirstRun, RentCase and a gacha draw, played with
 * GachaTests.Seed so that めぐ lands in case 0. Each test cuts the output into screen dumps with
 * GachaTests.Screens. It then checks those dumps and the saved preferences.
 */
using Xunit;

/// <summary>
/// The cases, seeded as in GachaTests: the draw puts めぐ in case 0.
/// </summary>
public class StockTests
{
    /// <summary>From the main room: rent case 0 in the pet shop, and back to the shop.</summary>
    internal const string RentCase = @"tap OnPushGoToPetShopButton
wait 4
tap PetShopUI/Base/OnPushGoToStockButton
wait 4
tap OnPushRentalStockButton
tap RentalStockComfirmaitonWindow/OnPushYesButton
tap StockSelectUI/Base/OnPushReturnButton
wait 4
";

    /// <summary>A first run with money, case 0 rented, a draw put in it, and the cases shown.</summary>
    const string CatInCase = Scripts.FirstRunWithMoney + RentCase + "tap OnPushGoToGachaButton\nwait 4\ntap OkButton\n"
        + "tap PlayGachaComfirmationWindow/OnPushYesButton\ntap OnTouchedHandle\nwait 5\n" + GachaTests.Decline + "tap OnPushStockButton\ntap YesButton\nwait 4\n";

    /// <summary>
    /// The screen dump comes before Yes, so it shows the take-home question.
    /// </summary>
    const string TakeCase0 = "tap StockSelectUI/Base/StockContainer0/OnSelectStock\nscreen\ntap YesButton\n";

    [Fact]
    public void OpenShowsEachCaseWithItsCatOrItsLockAndReturnClosesIt()
    {
        using (var run = new HostRun())
        {
            string[] s = GachaTests.Screens(run.Play(CatInCase + @"tap StockSelectUI/Base/OnPushReturnButton
wait 4
tap PetShopUI/Base/OnPushGoToStockButton
wait 4
screen
tap StockSelectUI/Base/OnPushReturnButton
wait 4
screen
", GachaTests.Seed));
            // The cut starts at case 0, so StartsWith can require the select button and めぐ's icon
            // as its first children.
            string case0 = s[1].Substring(s[1].IndexOf("StockContainer0"));
            Assert.StartsWith("StockContainer0\n        OnSelectStock [sprite:OnSelectStock]\n          Icon [sprite:megu_icon]", case0);
            Assert.Contains("NameText \"めぐ\"", case0);
            // Case 1 is not rented, so it shows as off.
            Assert.Contains("StockContainer1\n        OnSelectStock [sprite:OnSelectStock] (off)", s[1]);
            Assert.DoesNotContain("StockContainer0", s[2]);
            Assert.Contains("PetShopBackGround", s[2]);
        }
    }

    [Fact]
    public void RentingACaseSpendsItsPriceAndUnlocksIt()
    {
        using (var run = new HostRun())
        {
            // The inserted dumps show the rental question before Yes and the cases after it.
            string[] s = GachaTests.Screens(run.Play(Scripts.FirstRunWithMoney + RentCase.Replace("tap RentalStockComfirmaitonWindow/OnPushYesButton\n",
                "screen\ntap RentalStockComfirmaitonWindow/OnPushYesButton\nscreen\n"), GachaTests.Seed));
            Assert.Contains("ケースを2,000円で借ります。", s[1]);
            Assert.Contains("StockContainer0\n        OnSelectStock [sprite:OnSelectStock]\n", s[2]);
            Assert.Contains("StockContainer1\n        OnSelectStock [sprite:OnSelectStock] (off)", s[2]);
            // 9,999,999 − 2,000 = 9,997,999.
            Assert.Contains("MoneyText \"9,997,999\"", s[2]);
            Assert.Contains("StockRelease_0\tint\t1", run.Prefs);
            Assert.Contains("MoneyData\tstring\t9997999", run.Prefs);
        }
    }

    [Fact]
    public void RentingWithoutMoneySpendsNothingAndTheLastCaseDisablesRenting()
    {
        using (var run = new HostRun())
        {
            string yes = "tap OnPushRentalStockButton\ntap RentalStockComfirmaitonWindow/OnPushYesButton\n";
            // The return tap becomes a dump at zero money, OK, maximum money, three rentals and a
            // second dump.
            string[] s = GachaTests.Screens(run.Play(Scripts.FirstRun + RentCase.Replace("tap StockSelectUI", "screen\ntap OkButton\n"
                + "tap DebugMoney/OnPushToMaxButton\n" + yes + yes + yes + "screen\ntap StockSelectUI"), GachaTests.Seed));
            Assert.Contains("InfoText \"所持金が足りません。\"", s[1]);
            Assert.Contains("StockContainer0\n        OnSelectStock [sprite:OnSelectStock] (off)", s[1]);
            Assert.Contains("MoneyText \"0\"", s[1]);
            // The three rentals took 14,000 in all, from 9,999,999 down to 9,985,999.
            Assert.Contains("MoneyText \"9,985,999\"", s[2]);
            // Once StockRelease_2 is saved, the rental button is off.
            Assert.Contains("OnPushRentalStockButton [sprite:OnPushRentalStockButton] (off)", s[2]);
            Assert.Contains("StockRelease_2\tint\t1", run.Prefs);
        }
    }

    [Fact]
    public void TakingACatHomeMovesItToAFreeRoomAsABabyAndEmptiesTheCase()
    {
        using (var run = new HostRun())
        {
            // Renting a second room first leaves room 1 free for the cat.
            string rentRoom = "tap OnGoToSelectRoomView\nwait 4\ntap OnPushRentalRoomButton\ntap RentalRoomCofirmationWindow/OnPushYesButton\n"
                + "tap RoomSelectUI/Base/OnReturnRoom\nwait 4\n";
            string[] s = GachaTests.Screens(run.Play(CatInCase.Replace(RentCase, rentRoom + RentCase).Replace("tap OkButton\n", "")
                + TakeCase0 + "wait 1\nscreen\n", GachaTests.Seed));
            Assert.Contains("この子を連れて帰りますか？", s[1]);
            Assert.DoesNotContain("Icon [sprite:megu_icon]", s[2]);
            Assert.DoesNotContain("めぐ", s[2]);
            // The cat is saved in room 1 at growth level 0 with hunger 0.49, and case 0 is reset
            // to none.
            foreach (string line in new[] { "StayCharacterInRoom_1\tint\t1", "HungryValue_1\tfloat\t0.49", "LoveryValue_1\tfloat\t0.5",
                "GrowthLevel_1\tint\t0", "StayCharacterInStocker_0\tint\t" + (int)CharacterID.none })
                Assert.Contains(line, run.Prefs);
        }
    }

    [Fact]
    public void TakingACatHomeWithEveryRoomFullExchangesAndAsksToGoThere()
    {
        using (var run = new HostRun())
        {
            // All rooms are full, so taking the cat home asks for a room to exchange before it
            // moves there.
            string[] s = GachaTests.Screens(run.Play(CatInCase + TakeCase0 + @"wait 4
tap ByeCharacterOnRoomUI/Base/SelectRoom_0/OnSelectRoom
tap YesButton
wait 1
screen
tap YesButton
wait 4
screen
", GachaTests.Seed));
            Assert.Contains("部屋が満室です。", s[1]);
            Assert.Contains("まなみとお別れして、\\nめぐを部屋に送りました。\\nめぐの部屋へ移動しますか？", s[2]);
            Assert.Contains("Baby [sprite:megu_baby]", s[3]);
            // Room 0 now holds the cat, and the player is left in room 0.
            foreach (string line in new[] { "StayCharacterInRoom_0\tint\t1", "HungryValue_0\tfloat\t0.49", "StayCharacterInStocker_0\tint\t" + (int)CharacterID.none, "NowOnRoomNo\tint\t0" })
                Assert.Contains(line, run.Prefs);
        }
    }
}
