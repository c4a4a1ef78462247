/*
 * Drives the main room's care actions and the cats' lines through HostRun, then checks the screen
 * dump, the gauges and the saved preferences text. Care scripts come from three format strings
 * whose {0} picks the item icon, so string.Format(Eat, 2) taps FoodIcon_2. Debug setting buttons
 * first push a gauge or an item count to its max or zero, so each case starts from known values.
 * Several tests play a second session that begins with Scripts.Restart, proving that values carry
 * over through run.Prefs. Two helpers read a saved float and build the expected gauge line.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;
using static Scripts;

/// <summary>
/// Main-room care and the lines cats say, played from the host on the tutorial cat まなみ (room 0).
/// </summary>
public class CareTests
{
    /// <summary>
    /// Eat opens the food tab, picks icon {0}, confirms, waits 1 and dumps the screen; Play does
    /// the same through the toy tab.
    /// </summary>
    const string Eat = "tap OnPushEatButton\ntap FoodSelectTab\ntap FoodIcon_{0}\ntap FoodSelectUI/Base/OnPushOKButton\nwait 1\nscreen\n";
    const string Play = "tap OnPushPlayButton\ntap ToySelectTab\ntap ToyIcon_{0}\ntap ToySelectUI/Base/OnPushOKButton\nwait 1\nscreen\n";
    /// <summary>
    /// Bottle uses the other-items tab and ends without a screen, so two calls can be chained
    /// before one dump.
    /// </summary>
    const string Bottle = "tap OnPushItemButton\ntap OtherSelectTab\ntap OtherItemIcon_{0}\ntap OtherSelectUI/Base/OnPushOKButton\nwait 1\n";

    [Fact]
    public void FeedingUsesOneFoodRaisesHungerAndGrowthAndIsSaved()
    {
        using (var run = new HostRun())
        {
            // The output is checked only from the food name onward, so earlier output does not
            // count.
            string o = After(run.Play(Scripts.FirstRun + "tap DebugItemFoodSetting/OnPushToMaxButton\n" + string.Format(Eat, 0)), "キャットフード");
            Assert.Contains("SerifText \"[baby/normal/eat]", o);
            // Saved preferences are lines of key, type and value separated by tabs.
            Assert.Contains("PossessionFood_0_0\tint\t98", run.Prefs);
            Assert.Contains("GrowthValue_0\tfloat\t0.05", run.Prefs);
            // The saved hunger is checked in a range rather than as text.
            Assert.InRange(Saved(run, "HungryValue_0"), 0.54f, 0.551f);

            // The second Play starts from Restart instead of FirstRun and only opens the food
            // menu, so the gauges and the count of 98 it shows must come from what the first
            // session saved.
            string again = run.Play(Restart + "tap OnPushEatButton\nscreen\n");
            Assert.Contains(G("Growth", "0.05"), again);
            Assert.Contains(G("Hungry", "0.54"), again);
            Assert.Contains("Count \"98\"", again);
        }
    }

    [Fact]
    public void DislikesCostAffectionAFullOrHungryCatRefusesAndNoFoodCannotBePicked()
    {
        using (var run = new HostRun())
        {
            // Entry 2 of the food and toy debug lists is picked and maxed. The script then feeds
            // the hated food, plays with the hated toy, feeds at max hunger and plays at zero
            // hunger. Last it taps food icon 1, which must be reported as not interactable.
            string o = run.Play(Scripts.FirstRun + "pick FoodListBox 2\ntap DebugItemFoodSetting/OnPushToMaxButton\npick ToyListBox 2\ntap DebugItemToySetting/OnPushToMaxButton\n"
                + string.Format(Eat, 2) + "tap OnPushTextFrame\n" + string.Format(Play, 2) + "tap OnPushTextFrame\ntap DebugHungrySetting/OnPushToMaxButton\n"
                + string.Format(Eat, 2) + "tap OnPushTextFrame\ntap DebugHungrySetting/OnPushToZeroButton\n" + string.Format(Play, 2) + "tap OnPushEatButton\ntap FoodSelectTab\ntap FoodIcon_1\n");
            // Each slice runs from an item name or a debug tap to the next OnPushTextFrame tap.
            string hated = Between(o, "焼き魚", "> tap OnPushTextFrame");
            Assert.Contains("SerifText \"[baby/unlike/eat]", hated);
            Assert.Contains("cry [sprite:manami_baby_cry]", hated);
            Assert.Contains(G("Lovery", "0.38"), hated);
            Assert.Contains("SerifText \"[baby/unlike/play]", Between(o, "ぬいぐるみ", "> tap OnPushTextFrame"));
            Assert.Contains("SerifText \"[baby/full]", Between(o, "> tap DebugHungrySetting/OnPushToMaxButton", "> tap OnPushTextFrame"));
            Assert.Contains("SerifText \"[baby/hungry]", After(o, "> tap DebugHungrySetting/OnPushToZeroButton"));
            Assert.Contains("tap: FoodIcon_1 is not interactable", o);
            Assert.Contains("PossessionFood_0_2\tint\t97", run.Prefs);
            // The trailing newline ends the value, so a longer number beginning with 0.2 does not
            // match.
            Assert.Contains("GrowthValue_0\tfloat\t0.2\n", run.Prefs);
            Assert.InRange(Saved(run, "LoveryValue_0"), 0.019f, 0.02f);
        }
    }

    [Fact]
    public void PlayingWithAnOwnedToySpendsEnergyAndRaisesAffectionAndGrowth()
    {
        using (var run = new HostRun())
        {
            // ToyIcon_1 is tapped first and must be reported as disabled; the normal play of toy 0
            // follows.
            string o = run.Play(Scripts.FirstRun + "tap DebugItemToySetting/OnPushToMaxButton\ntap OnPushPlayButton\ntap ToySelectTab\ntap ToyIcon_1\n" + string.Format(Play, 0));
            Assert.Contains("tap: ToyIcon_1 is disabled", o);
            o = After(o, "ねこじゃらし");
            Assert.Contains("SerifText \"[baby/normal/play]", o);
            Assert.Contains(G("Lovery", "0.65"), o);
            Assert.InRange(Saved(run, "HungryValue_0"), 0.44f, 0.451f);

            // A second play in a new session must move affection from 0.65 to 0.8 and leave growth
            // saved as 0.1.
            string again = run.Play(Restart + string.Format(Play, 0));
            Assert.Contains(G("Lovery", "0.8"), again);
            Assert.Contains("GrowthValue_0\tfloat\t0.1\n", run.Prefs);
        }
    }

    [Fact]
    public void GrowBottleAddsHalfAGaugeAndStopBottleStopsGrowthAndDecay()
    {
        using (var run = new HostRun())
        {
            // With money, food is maxed, magic items 1 and then 0 are bought, bottle 1 and then
            // bottle 0 are used, and a wait of 100 passes before a feed.
            string o = run.Play(Scripts.FirstRunWithMoney + "tap DebugItemFoodSetting/OnPushToMaxButton\ntap OnPushRoomShopButton\ntap OnPushOtherButton\n"
                + "tap MagicShopItem_1\ntap ShopConfirmationWindow/OnPushYesButton\ntap MagicShopItem_0\ntap ShopConfirmationWindow/OnPushYesButton\n"
                + "tap RoomShopUI/Base/OnPushReturnButton\n" + string.Format(Bottle, 1) + string.Format(Bottle, 0) + "wait 100\n" + string.Format(Eat, 0));
            o = After(o, "キャットフード");
            Assert.Contains(G("Growth", "0.5"), o);
            Assert.Contains(G("Hungry", "0.55"), o);
            // Magic item 1 is used up, and StopGrowth for room 0 is saved as 1.
            Assert.Contains("PossessionMagicItem_0_1\tint\t0", run.Prefs);
            Assert.Contains("StopGrowth_0\tint\t1", run.Prefs);

            // After another wait 100 and a feed in a new session, growth must still be 0.5 while
            // hunger moves from 0.55 to 0.6; the item tab must then show icon 0 off.
            string again = run.Play(Restart + "wait 100\n" + string.Format(Eat, 0) + "tap OnPushItemButton\ntap OtherSelectTab\nscreen\n"
                + "tap OnPushCanvelButton\ntap OnGoToSelectRoomView\nwait 4\nscreen\n");
            Assert.Contains(G("Growth", "0.5"), again);
            Assert.Contains(G("Hungry", "0.6"), again);
            Assert.Contains("OtherItemIcon_0 (off)", again);
            // Growth stopped, so no tick sets the feeling: the room's cat still shows the face its affection (0.5) gives.
            Assert.Contains("SimpleBaby [sprite:manami_baby]\n            normal [sprite:manami_baby_normal]", After(again, "> tap OnGoToSelectRoomView"));
        }
    }

    [Fact]
    public void TalkingToOrTappingTheCatSaysTheLineItsAffectionPicksWithThePlayersName()
    {
        using (var run = new HostRun())
        {
            // One round touches the cat, dumps the screen and taps the text frame; it runs four
            // times at max affection.
            string tap = "tap CatBody\nscreen\ntap OnPushTextFrame\n";
            string o = run.Play(Scripts.FirstRun + "tap OnPushCommunicattionButton\nscreen\ntap OnPushTextFrame\ntap DebugLoverySetting/OnPushToMaxButton\n"
                + tap + tap + tap + tap + "tap DebugLoverySetting/OnPushToZeroButton\ntap OnPushCommunicattionButton\nscreen\n");
            // Talking before any debug change must give the normal talk line.
            Assert.Contains("SerifText \"[baby/normal/talk]", Between(o, "> tap OnPushCommunicattionButton", "> tap OnPushTextFrame"));
            string taps = Between(o, "> tap DebugLoverySetting/OnPushToMaxButton", "> tap DebugLoverySetting/OnPushToZeroButton");
            Assert.Contains("SerifText \"[baby/love/tap] タマ、タッチにゃ", taps);
            Assert.Contains("smile [sprite:manami_baby_smile]", taps);
            // No normal tap line may appear while affection is at max.
            Assert.DoesNotContain("[baby/normal/tap]", taps);
            string sad = After(o, "> tap DebugLoverySetting/OnPushToZeroButton");
            Assert.Contains("SerifText \"[baby/unlike/talk]", sad);
            Assert.Contains("cry [sprite:manami_baby_cry]", sad);
            // The text ○○ must never appear in the output, and the love line above carries タマ
            // instead.
            Assert.DoesNotContain("○○", o);
        }
    }

    [Fact]
    public void StatusShowsTheGaugesAndHungerFallsThenAffectionAndTheFeelingFollows()
    {
        using (var run = new HostRun())
        {
            // The first session only waits 100 and dumps the screen, giving the starting name,
            // age, gauges and money.
            string start = run.Play(Scripts.FirstRunWithMoney + "wait 100\nscreen\n");
            string o = run.Play(Restart + "screen\ntap DebugHungrySetting/OnPushToZeroButton\nwait 300\n"
                + "tap OnGoToSelectRoomView\nwait 4\nscreen\ntap DebugLoverySetting/OnPushToMaxButton\nwait 1\nscreen\n");
            // Hunger in the new session's first dump must be 0.43, 0.01 under the 0.44 of the
            // first session.
            Assert.Contains(G("Hungry", "0.43"), Between(o, "> screen", "> tap DebugHungry"));
            start = After(start, "> wait 100");
            foreach (string shown in new[] { "NamePlate \"まなみ\"", "AgePlate \"(0日目)\"", G("Lovery", "0.5"),
                G("Hungry", "0.44"), G("Growth", "0"), "MoneyText \"9,999,999\"" })
                Assert.Contains(shown, start);
            string sad = Between(o, "> wait 300", "> tap DebugLovery");
            Assert.Contains(G("Lovery", "0.32"), sad);
            // The expected text spans two lines, so the face must be printed on the line right
            // after SimpleBaby, at that indentation.
            Assert.Contains("SimpleBaby [sprite:manami_baby]\n            cry [sprite:manami_baby_cry]", sad);
            Assert.Contains("SimpleBaby [sprite:manami_baby]\n            smile [sprite:manami_baby_smile]", After(o, "> tap DebugLovery"));
        }
    }

    /// <summary>
    /// Matches the first key followed by a tab, float and a tab, takes the rest of that line, trims
    /// it and parses it with the invariant culture; if the key is absent the group is empty and
    /// float.Parse throws.
    /// </summary>
    static float Saved(HostRun run, string key) { return float.Parse(Regex.Match(run.Prefs, key + "\tfloat\t(.*)").Groups[1].Value.Trim(), CultureInfo.InvariantCulture); }

    /// <summary>
    /// G("Hungry", "0.54") gives HungryGauge [sprite:HungryGauge] fill=0.54.
    /// </summary>
    static string G(string gauge, string fill) { return gauge + "Gauge [sprite:" + gauge + "Gauge] fill=" + fill; }
}
