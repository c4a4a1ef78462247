/*
 * Drives the host through scripted taps to check entering and leaving the pet shop, buying in the
 * room shop, and when shop items refuse a tap. Each test starts from a script in Scripts, so the
 * player already stands in the main room. It cuts the printed output at a chosen command with
 * After or Before. It then checks that text and the saved preferences the run leaves in run.Prefs.
 */
using Xunit;
using static Scripts;

/// <summary>The pet shop, and buying food, toys and bottles in the room shop.</summary>
public class ShopTests
{
    [Fact]
    public void PetShopGreetsWithItsMusicAndReturnsToTheMainRoom()
    {
        // HostRun is disposed when the block ends.
        using (var run = new HostRun())
        {
            string output = run.Play(Scripts.FirstRun + @"tap OnPushGoToPetShopButton
wait 4
screen
tap PetShopUI/Base/OnPushReturnButton
wait 4
screen
");
            // The cut starts at the tap, so StartsWith can require the music line to be printed
            // right after the wait.
            string shop = After(output, "> tap OnPushGoToPetShopButton");
            Assert.StartsWith("> tap OnPushGoToPetShopButton\n> wait 4\nmusic: pet_shop_BGM_01\n", shop);
            Assert.Contains("SerifText \"いらっしゃい！\\n今日もガチャ、引いてく？\"", shop);
            Assert.Contains("    PetShop\n      PetShopBackGround [sprite:PetShopBackGround]\n      ShopOwner", shop);
            // The gacha button is looked for only in the shop's screen, up to the return tap.
            Assert.Contains("OnPushGoToGachaButton", Before(shop, "> tap PetShopUI"));
            string back = After(shop, "> tap PetShopUI/Base/OnPushReturnButton");
            Assert.Contains("music: main_room_BGM_01_45", back);
            Assert.Contains("    MainRoom\n", back);
            Assert.Contains("OnPushRoomShopButton", back);
            // Once back in the main room, the shop's gacha button must be gone.
            Assert.DoesNotContain("OnPushGoToGachaButton", back);
            Assert.DoesNotContain("Exception", output);
        }
    }

    [Fact]
    public void RoomShopBuysFoodAToyAndBothBottlesIntoTheCurrentRoomSaved()
    {
        using (var run = new HostRun())
        {
            // FirstRunWithMoney starts from maximum money, so none of the four purchases is
            // refused for lack of money.
            string output = run.Play(Scripts.FirstRunWithMoney + @"tap OnPushRoomShopButton
tap FoodShopItem_0
screen
tap ShopConfirmationWindow/OnPushYesButton
tap OnPushToyButton
tap ToyShopItem_0
tap ShopConfirmationWindow/OnPushYesButton
tap OnPushOtherButton
tap MagicShopItem_0
tap ShopConfirmationWindow/OnPushYesButton
tap MagicShopItem_1
tap ShopConfirmationWindow/OnPushYesButton
screen
");
            Assert.Contains("キャットフードを購入します。 よろしいですか？", output);
            // 9,999,999 − 100 (food) − 500 (toy) − 5,000 (stop bottle) − 3,000 (grow bottle)
            string end = After(output, "MagicShopItem_1\n> tap ShopConfirmationWindow/OnPushYesButton");
            Assert.Contains("MoneyText \"9,991,399\"", end);
            // After the growth bottle is bought, its card shows a count of 1.
            Assert.Contains("MagicShopItem_1 [sprite:MagicShopItem_1]\n          Name \"成長促進の瓶\"\n          Price \"3,000 円\"\n          Count \"1\"", end);
            // Food and the growth bottle are saved as possession counts. The toy and the stop
            // bottle are saved as bought flags.
            Assert.Contains("PossessionFood_0_0\tint\t1", run.Prefs);
            Assert.Contains("BuyToy_0_0\tint\t1", run.Prefs);
            Assert.Contains("BuyMagicItem_0_0\tint\t1", run.Prefs);
            Assert.Contains("PossessionMagicItem_0_1\tint\t1", run.Prefs);
            // Money is saved as a plain string without separators.
            Assert.Contains("MoneyData\tstring\t9991399", run.Prefs);
            Assert.DoesNotContain("Exception", output);
        }
    }

    [Fact]
    public void ShopItemsAreOffWithoutMoneyAtTheirLimitOrOwnedAndNoBuysNothing()
    {
        using (var run = new HostRun())
        {
            // The order matters: a tap with no money, then maximum money, then No, then a Yes tap
            // after the window has already closed.
            string output = run.Play(Scripts.FirstRun + @"tap OnPushRoomShopButton
tap FoodShopItem_0
tap DebugMoney/OnPushToMaxButton
tap FoodShopItem_0
tap ShopConfirmationWindow/OnPushNoButton
tap ShopConfirmationWindow/OnPushYesButton
pick FoodListBox 2
tap DebugItemFoodSetting/OnPushToMaxButton
tap FoodShopItem_2
tap OnPushToyButton
tap ToyShopItem_1
tap ShopConfirmationWindow/OnPushYesButton
tap ToyShopItem_1
tap OnPushOtherButton
tap MagicShopItem_0
tap ShopConfirmationWindow/OnPushYesButton
tap MagicShopItem_0
screen
tap DebugMoney/OnPushToZeroButton
tap MagicShopItem_1
");
            // Money 0: refused; with money it can be pressed, but No buys nothing.
            Assert.Contains("> tap FoodShopItem_0\ntap: FoodShopItem_0 is not interactable\n> tap DebugMoney/OnPushToMaxButton\n> tap FoodShopItem_0\n> tap ShopConfirmationWindow/OnPushNoButton\n", output);
            // No has closed the confirmation window, so the following Yes tap finds nothing and
            // nothing is bought.
            Assert.Contains("tap: no ShopConfirmationWindow/OnPushYesButton", output);
            Assert.DoesNotContain("PossessionFood_0_0", run.Prefs);
            // The debug panel raised food 2 to 99, which turns its shop item off.
            Assert.Contains("tap: FoodShopItem_2 is not interactable", output);
            Assert.Contains("PossessionFood_0_2\tint\t99", run.Prefs);
            // Toy 1 cannot be bought a second time.
            Assert.Contains("> tap ToyShopItem_1\ntap: ToyShopItem_1 is not interactable", output);
            Assert.Contains("> tap MagicShopItem_0\ntap: MagicShopItem_0 is not interactable", output);
            // With money at zero, the growth bottle refuses the tap, and that refusal is the last
            // line printed.
            Assert.EndsWith("tap: MagicShopItem_1 is not interactable\n", output);
            Assert.Contains("BuyToy_0_1\tint\t1", run.Prefs);
            // Only the toy (800) and the stop bottle (5,000) were paid for.
            Assert.Contains("MoneyText \"9,994,199\"", After(output, "> screen"));
        }
    }

    /// <summary>
    /// If the mark is missing, IndexOf returns -1 and Substring throws, which fails the test.
    /// </summary>
    static string Before(string s, string mark) { return s.Substring(0, s.IndexOf(mark)); }
}
