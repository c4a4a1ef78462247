/*
 * Tests room select, renting and goodbyes, mostly with a second cat that SecondCat adds after
 * FirstRunWithMoney. Runs using SecondCat pass GachaTests.Seed, so the gacha draws めぐ each time.
 * Goodbye then says goodbye to the current room's cat and takes a screen at each confirmation.
 * Output is cut at echoed commands, and the save is checked both directly and by relaunching.
 */
using Xunit;
using static Scripts;

/// <summary>Room select and visiting a room, renting a room, saying goodbye to a cat.</summary>
public class RoomTests
{
    /// <summary>After FirstRunWithMoney: rent room 1, the empty room offers the gacha, the drawn cat (めぐ with seed 3)
    /// is carried home to room 1 and the player goes there.</summary>
    const string SecondCat = @"tap OnGoToSelectRoomView
wait 4
tap OnPushRentalRoomButton
tap RentalRoomCofirmationWindow/OnPushYesButton
wait 1
tap RoomSelectUI/Base/SelectRoom_1/OnSelectRoom
screen
tap YesButton
wait 4
tap PlayGachaComfirmationWindow/OnPushYesButton
wait 1
tap OnTouchedHandle
wait 10
tap OnPushTextFrame
wait 2
tap NoButton
wait 1
tap OnPushCarryHomeButton
wait 1
tap YesButton
wait 4
";

    /// <summary>The goodbye of the current room's cat, both confirmations answered Yes.</summary>
    const string Goodbye = @"tap GoodByeButton
wait 3
screen
tap OnPushTextFrame
screen
tap YesButton
wait 1
screen
tap YesButton
wait 4
screen
";

    [Fact]
    public void RoomSelectOffersTheGachaForAnEmptyRoomAndVisitsAnOccupiedRoomSaved()
    {
        using (var run = new HostRun())
        {
            // After SecondCat the player is in room 1. Going back to the list and choosing room 0
            // with yes visits まなみ.
            string output = run.Play(Scripts.FirstRunWithMoney + SecondCat + @"screen
tap OnGoToSelectRoomView
wait 4
tap RoomSelectUI/Base/SelectRoom_0/OnSelectRoom
screen
tap YesButton
wait 4
screen
", GachaTests.Seed);
            // Everything after selecting the empty room 1 must hold the gacha offer and its music.
            string offer = After(output, "SelectRoom_1/OnSelectRoom");
            Assert.Contains("部屋に誰も居ません…。\\nガチャをしにいきますか？", offer);
            Assert.Contains("music: gacha_BGM_01", offer);
            string inRoom1 = After(output, "> tap OnPushCarryHomeButton");
            Assert.Contains("NamePlate \"めぐ\"", inRoom1);
            Assert.Contains("まなみの部屋に行きますか？", After(inRoom1, "SelectRoom_0/OnSelectRoom"));
            // The visit's screen follows the yes answer and 4 s of waiting; the room list must be
            // gone by then.
            string visited = After(inRoom1, "> tap YesButton\n> wait 4\n> screen");
            Assert.Contains("NamePlate \"まなみ\"", visited);
            Assert.Contains("CharacterInfoCatIcon [sprite:manami_cat_icon]", visited);
            Assert.DoesNotContain("RoomSelectUI\n    Base", visited);
            Assert.Contains("NowOnRoomNo\tint\t0", run.Prefs);

            // A relaunch must land in the saved room 0.
            string second = run.Play("wait 6\ntap OnTapStart\nwait 4\nscreen\n", GachaTests.Seed);
            Assert.Contains("NamePlate \"まなみ\"", second);
            Assert.DoesNotContain("Exception", output + second);
        }
    }

    [Fact]
    public void RentingARoomSpendsItsPriceAndUnlocksItSaved()
    {
        using (var run = new HostRun())
        {
            string output = run.Play(Scripts.FirstRunWithMoney + @"tap OnGoToSelectRoomView
wait 4
tap OnPushRentalRoomButton
screen
tap RentalRoomCofirmationWindow/OnPushYesButton
screen
");
            Assert.Contains("3,000円で部屋を購入します。", output);
            string rented = After(output, "OnPushYesButton\n> screen");
            // 9,999,999 minus the first room's 3,000 gives 9,996,999.
            Assert.Contains("MoneyText \"9,996,999\"", rented);
            Assert.Contains("SelectRoom_1\n        OnSelectRoom [sprite:RoomReleased]\n", rented);
            Assert.Contains("RoomRelease_1\tint\t1", run.Prefs);
            Assert.Contains("MoneyData\tstring\t9996999", run.Prefs);
        }
    }

    [Fact]
    public void RentingWithoutMoneySpendsNothingAndTheButtonIsOffOnceAllAreRented()
    {
        using (var run = new HostRun())
        {
            string rent = "tap OnPushRentalRoomButton\ntap RentalRoomCofirmationWindow/OnPushYesButton\n";
            // FirstRun leaves no money, so the first rent fails. Money is then maxed and four
            // rents buy every room, leaving the button off for a fifth tap.
            string output = run.Play(Scripts.FirstRun + "tap OnGoToSelectRoomView\nwait 4\n" + rent + "screen\ntap OkButton\n"
                + "tap DebugMoney/OnPushToMaxButton\n" + rent + rent + rent + rent + "tap OnPushRentalRoomButton\n");
            Assert.Contains("InfoText \"所持金が足りません。\"", output);
            Assert.Contains("MoneyText \"0\"", After(output, "> screen"));
            Assert.Contains("SelectRoom_1\n        OnSelectRoom [sprite:RoomLocked] (off)", After(output, "> screen"));
            // Four rooms at 3,000 + 6,000 + 10,000 + 15,000, then the button is off.
            Assert.EndsWith("tap: OnPushRentalRoomButton is disabled\n", output);
            // 9,999,999 minus 34,000 for the four rooms gives 9,965,999.
            Assert.Contains("MoneyData\tstring\t9965999", run.Prefs);
            Assert.Contains("RoomRelease_4\tint\t1", run.Prefs);

            // The disabled button must still be off after a relaunch.
            string second = run.Play("wait 6\ntap OnTapStart\nwait 4\ntap OnGoToSelectRoomView\nwait 4\ntap OnPushRentalRoomButton\n");
            Assert.Contains("tap: OnPushRentalRoomButton is disabled", second);
        }
    }

    [Fact]
    public void GoodbyeClearsTheRoomsCatSavedOpensTheRoomListAndAsksToShare()
    {
        using (var run = new HostRun())
        {
            // The trailing yes accepts the share question.
            string output = run.Play(Scripts.FirstRunWithMoney + SecondCat + Goodbye + "tap YesButton\n", GachaTests.Seed);
            string bye = After(output, "> tap GoodByeButton");
            Assert.Contains("SerifText \"[baby/normal/bye] タマ、おわかれにゃ（めぐ）\"", bye);
            Assert.Contains("めぐとお別れします。\\nよろしいですか？", After(bye, "> tap OnPushTextFrame"));
            Assert.Contains("本当によろしいですか？", After(bye, "> wait 1\n> screen"));
            string after = After(bye, "> wait 4\n> screen");
            // Room 1 stays rented with its cat icon slot. The back button is off because the
            // current room is now empty.
            Assert.Contains("SelectRoom_1\n        OnSelectRoom [sprite:RoomReleased]\n        CatIcon", after);
            Assert.Contains("OnReturnRoom [sprite:OnReturnRoom] (off)", after);
            Assert.Contains("めぐと分かれました…。\\n皆に報告しますか？", after);
            Assert.Contains("share: めぐ…、今までありがとう…。", after);
            // Room 1's occupant is set to none and its hunger and toy are cleared, while room 0
            // keeps cat id 0.
            Assert.Contains("StayCharacterInRoom_1\tint\t" + (int)CharacterID.none, run.Prefs);
            Assert.Contains("HungryValue_1\tfloat\t0\n", run.Prefs);
            Assert.Contains("BuyToy_1_0\tint\t0", run.Prefs);
            Assert.Contains("StayCharacterInRoom_0\tint\t0", run.Prefs);
        }
    }

    [Fact]
    public void GoodbyeIsOffWithOneCatAndAnEmptyCurrentRoomCannotBeReturnedTo()
    {
        using (var run = new HostRun())
        {
            // The first goodbye tap comes while only one cat exists, so it is refused. After the
            // second cat's goodbye the share is declined and the list's back button is refused.
            // The player then enters the empty room 1 and opens the list again.
            string output = run.Play(Scripts.FirstRunWithMoney + "tap GoodByeButton\n" + SecondCat + Goodbye + @"tap NoButton
tap RoomSelectUI/Base/OnReturnRoom
tap NowOnRoom/OnReturnRoom
wait 4
tap OnGoToSelectRoomView
wait 4
tap RoomSelectUI/Base/OnReturnRoom
wait 4
screen
", GachaTests.Seed);
            Assert.Contains("> tap GoodByeButton\ntap: GoodByeButton is not interactable", output);
            Assert.Contains("tap: RoomSelectUI/Base/OnReturnRoom is not interactable", output);
            // Back in the empty room 1 through the cat icon; the room list's back button is on but refuses.
            string refused = After(output, "> tap OnGoToSelectRoomView\n> wait 4\n> tap RoomSelectUI/Base/OnReturnRoom");
            Assert.DoesNotContain("ad: interstitial", refused);
            // The room list is still on screen after the refused back tap.
            Assert.Contains("RoomSelectUI\n    Base", refused);
            Assert.DoesNotContain("Exception", output);
        }
    }
}
