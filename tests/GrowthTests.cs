/*
 * Plays the growth features through HostRun: each test feeds the host a command script, then
 * asserts on what it printed and on the saved PlayerPrefs lines. Bottles builds the script that
 * buys and uses grow bottles. Tests chain it after FirstRunWithMoney and then play Restart in the
 * same save folder, which checks what survives a relaunch. One test writes to playerprefs.txt
 * between runs so it starts from an adult with most of its gauge filled. Output is cut at the
 * echoed "> command" lines, so each assertion reads only the screen printed after a chosen step.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Scripts;

/// <summary>
/// Growth and evolution, the library and character info, played from the host on the tutorial cat まなみ.
/// </summary>
public class GrowthTests
{

    /// <summary>Buys grow bottles in the room shop and uses them one by one, letting each gauge tween and white-out end.</summary>
    static string Bottles(int count)
    {
        // All purchases come first, then one return to the room, then count separate use blocks.
        // Each use block ends with wait 3, so the gauge and white-out finish before the next tap.
        // For count 2 the script holds two buy pairs followed by two five-line use blocks.
        return "tap OnPushRoomShopButton\ntap OnPushOtherButton\n"
            + string.Concat(Enumerable.Repeat("tap MagicShopItem_1\ntap ShopConfirmationWindow/OnPushYesButton\n", count))
            + "tap RoomShopUI/Base/OnPushReturnButton\n"
            + string.Concat(Enumerable.Repeat("tap OnPushItemButton\ntap OtherSelectTab\ntap OtherItemIcon_1\ntap OtherSelectUI/Base/OnPushOKButton\nwait 3\n", count));
    }

    [Fact]
    public void AFullGaugeTurnsTheBabyIntoAChildThatStaysOneAndUnlocksItsLibraryEntry()
    {
        using (var run = new HostRun())
        {
            // Two bottles fill the baby's gauge. The screen taken after tapping the cat is what
            // the asserts read, so the child sprite and the child's tap line must both be there.
            string o = After(run.Play(Scripts.FirstRunWithMoney + Bottles(2) + "screen\ntap CatBody\nscreen\n"), "> screen");
            Assert.Contains("Child [sprite:manami_child]", o);
            Assert.DoesNotContain("Baby [sprite:manami_baby]", o);
            // The gauge shows empty again once the stage has changed.
            Assert.Contains("GrowthGauge [sprite:GrowthGauge] fill=0\n", o);
            Assert.Contains("SerifText \"[child/normal/tap]", o);
            // Level 1 goes with the child sprite, the gauge value is saved back at zero, and
            // GetCharacter_0_1 unlocks the child's library entry.
            foreach (string saved in new[] { "GrowthLevel_0\tint\t1", "GrowthValue_0\tfloat\t0\n", "GetCharacter_0_1\tint\t1" })
                Assert.Contains(saved, run.Prefs);

            // Restart reuses the same save folder, so the child must come back from the prefs. The
            // adult entry is tapped before the child's to check that a locked entry refuses.
            string again = run.Play(Restart + "screen\ntap CharacterInfoCatIcon\nwait 1\nscreen\ntap CharacterInfoUI/Base/CloseButton\n"
                + "tap OnPushLibraryButton\ntap Library_manami_adult\ntap Library_manami_child\nwait 1\nscreen\n");
            Assert.Contains("Child [sprite:manami_child]", Between(again, "> screen", "> tap"));
            Assert.Contains("SimpleChild [sprite:manami_child]", Between(again, "> tap CharacterInfoCatIcon", "> tap CharacterInfoUI"));
            Assert.Contains("tap: Library_manami_adult is not interactable", again);
            Assert.Contains("SimpleChild [sprite:manami_child]", After(again, "> tap Library_manami_child"));
        }
    }

    [Fact]
    public void AFullGrownAdultTellsItsPersonalityAndAsksOnceToShareTheCapturedScreen()
    {
        using (var run = new HostRun())
        {
            // Five bottles make an adult at half a gauge; a disliked toy (0.2 growth, −0.12 affection) fills it while its line plays.
            string play = "tap OnPushPlayButton\ntap ToySelectTab\ntap ToyIcon_5\ntap ToySelectUI/Base/OnPushOKButton\n";
            // The debug panel maxes toy 5's count so it can be played. Half a gauge plus three
            // plays of 0.2 comes to 1.1, so the third play is the one that crosses full; wait 1
            // and the frame tap then close its line.
            string o = run.Play(Scripts.FirstRunWithMoney + "pick ToyListBox 5\ntap DebugItemToySetting/OnPushToMaxButton\n" + Bottles(5)
                + play + "wait 3\ntap OnPushTextFrame\n" + play + "wait 3\ntap OnPushTextFrame\n" + play
                + "wait 1\ntap OnPushTextFrame\nwait 2\nscreen\ntap OnPushTextFrame\nwait 1\nscreen\ntap YesButton\n");
            // The first screen follows the third play's line, which is where the personality line
            // must appear.
            string line = Between(o, "> screen", "> tap OnPushTextFrame");
            Assert.Contains("Adult [sprite:manami_adult]", line);
            Assert.Contains("SerifText \"まなみが限界まで成長し、\\nツンな性格になりました。\"", line);
            // The share question comes in the screen after the next frame tap.
            Assert.Contains("InfoText \"まなみが限界まで成長したことを、\\n皆に知らせますか？\"", After(o, "> wait 1\n> screen"));
            string shared = After(o, "> tap YesButton");
            Assert.Contains("share: まなみが成長しきったよ！！", shared);
            // The share carries a screenshot png that the host reports as existing.
            Assert.Matches("share image: .*GameScreenShots/.*\\.png \\(exists\\)", shared);
            // SharedAdultMax_0 records the answered share. After the relaunch neither the
            // personality line nor the question may show, since both contain 限界まで成長.
            foreach (string saved in new[] { "GrowthLevel_0\tint\t2", "GetCharacter_0_2\tint\t1", "SharedAdultMax_0\tint\t1" })
                Assert.Contains(saved, run.Prefs);

            string again = run.Play(Restart + "wait 3\nscreen\n");
            Assert.Contains("Adult [sprite:manami_adult]", again);
            Assert.DoesNotContain("限界まで成長", again);
        }
    }

    [Fact]
    public void ABottleThatFillsAnAdultsGaugeAfterItsLineWasClosedStillTellsItsPersonality()
    {
        using (var run = new HostRun())
        {
            run.Play(Scripts.FirstRunWithMoney);
            // The appended lines put the cat at level 2 with 0.7 of its gauge filled before the
            // relaunch.
            File.AppendAllText(Path.Combine(run.Data, "playerprefs.txt"), "GrowthLevel_0\tint\t2\nGrowthValue_0\tfloat\t0.7\n");
            // The cat's tap line is opened and closed first, so the single bottle lands after that
            // line is already closed. The screen after wait 2 must still show the personality
            // line.
            string o = run.Play(Restart + "tap CatBody\nwait 2\ntap OnPushTextFrame\n" + Bottles(1) + "wait 2\nscreen\ntap OnPushTextFrame\nwait 1\nscreen\n");
            Assert.Contains("SerifText \"まなみが限界まで成長し、\\n", Between(o, "> screen", "> tap OnPushTextFrame"));
            // Exactly one share question in the whole run.
            Assert.Single(Regex.Matches(o, "皆に知らせますか"));
            // One bottle takes 0.7 up to a saved 1.
            Assert.Contains("GrowthValue_0\tfloat\t1\n", run.Prefs);
        }
    }

    [Fact]
    public void TheLibraryListsEveryCatAndStageAndOpensOnlyUnlockedOnes()
    {
        using (var run = new HostRun())
        {
            // After FirstRun only まなみ's baby entry is unlocked. The megu and manami child taps
            // come before the baby tap, so each must be refused.
            string o = run.Play(Scripts.FirstRun + "tap OnPushLibraryButton\nscreen\ntap Library_megu_baby\ntap Library_manami_child\ntap Library_manami_baby\nwait 1\nscreen\n");
            string list = Between(o, "> tap OnPushLibraryButton", "> tap Library_megu_baby");
            // All nine entries are listed. Locked ones end with " (off)" and the single open one
            // ends its line plainly; for example, Library_megu_baby must read with " (off)".
            foreach (string cat in new[] { "manami", "megu", "haruka" })
                foreach (string stage in new[] { "baby", "child", "adult" })
                    Assert.Contains("Library_" + cat + "_" + stage + " [sprite:Library_" + cat + "_" + stage + "]" + (cat == "manami" && stage == "baby" ? "\n" : " (off)"), list);
            Assert.Contains("tap: Library_megu_baby is not interactable", o);
            Assert.Contains("tap: Library_manami_child is not interactable", o);
            string info = After(o, "> tap Library_manami_baby");
            foreach (string shown in new[] { "SimpleBaby [sprite:manami_baby]", "NameText \"まなみ\"", "TypeText \"アメリカンショートヘア\"", "ParsonalityText \"おっとり\"" })
                Assert.Contains(shown, info);
        }
    }

    [Fact]
    public void AJustDrawnCatShowsItsCharacterInfoAsABaby()
    {
        using (var run = new HostRun())
        {
            // The handle tap and its wait are found in FirstRun, and the info taps are spliced in
            // right after them. The info window therefore opens on the freshly drawn cat before
            // the rest of the script runs.
            string drawn = "tap OnTouchedHandle\nwait 10\n";
            string o = run.Play(Scripts.FirstRun.Replace(drawn, drawn + "tap DrawCharacter(Clone)\nwait 1\nscreen\ntap CharacterInfoUI/Base/CloseButton\n"));
            string info = Between(o, "> tap DrawCharacter(Clone)", "> tap CharacterInfoUI");
            foreach (string shown in new[] { "SimpleBaby [sprite:manami_baby]", "NameText \"まなみ\"", "TypeText \"アメリカンショートヘア\"", "ParsonalityText \"おっとり\"" })
                Assert.Contains(shown, info);
            // Room 0's saved occupant is id 0, the cat just shown.
            Assert.Contains("StayCharacterInRoom_0\tint\t0", run.Prefs);
        }
    }
}
