/*
 * Exercises the outside mini-game, starting from GoOut, which is the first run plus the button
 * that leaves the room. Timings follow the host's seed, here the default of 1, so fixed waits land
 * on known cat counts, car crossings and fever times. Each test takes screens at chosen moments.
 * Cats counts Cat(Clone) lines in a screen, and Money reads the saved money, which starts at zero
 * after the first run.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Scripts;

/// <summary>The outside mini-game — cats, coins, and fever through the movie ad.</summary>
public class OutSideTests
{
    const string GoOut = Scripts.FirstRun + "tap OnPushGoToOutSideButton\n";

    [Fact]
    public void CatsComeUpToTheMaximumAndATappedCatsCoinPaysIntoTheSave()
    {
        using (var run = new HostRun())
        {
            // The screens come at 5 s, at 15 s, and half a second after tapping a cat, which shows
            // its dropped coin.
            string output = run.Play(GoOut + "wait 5\nscreen\nwait 10\nscreen\ntap Cat(Clone)\nwait 0.5\nscreen\n"
                + "tap Coin(Clone)\nwait 1\ntap OutSideUI/Base/OnPushReturnButton\nwait 4\n");
            string[] screens = Screens(output);
            Assert.Contains("music: mini_game_BGM_01", output);
            Assert.Equal(3, Cats(screens[0]));   // one every 2 s
            Assert.Equal(5, Cats(screens[1]));   // 15 s out: held at the maximum
            Assert.Contains("sound: on_touched_cat_SE_01", output);
            Assert.Contains("LieCoin", screens[2]);
            Assert.Contains("sound: get_coin_SE_01", output);
            // A normal coin pays between 10 and 49 into money that started at zero.
            Assert.InRange(Money(run), 10, 49);
            // The room's music has to play after the return tap.
            Assert.Contains("music: main_room_BGM_01_45", output.Substring(output.IndexOf("> tap OutSideUI")));
            Assert.DoesNotContain("Exception", output);
        }
    }

    [Fact]
    public void TheAdCarLeadsThroughTheMovieToAFeverThatCountsDownAndEnds()
    {
        using (var run = new HostRun())
        {
            // With seed 1 the car crosses 16–21 s after going out.
            string output = run.Play(GoOut + "wait 18\nscreen\ntap OnTapCar\nscreen\ntap YesButton\nwait 3\nscreen\n"
                + "wait 5\nscreen\ntap Cat(Clone)\nwait 0.5\ntap Coin(Clone)\nwait 16\nscreen\n");
            string[] screens = Screens(output);
            Assert.Contains("AdCar", screens[0]);
            Assert.Contains("InfoText \"動画を見ると\\nフィーバータイム！\\n動画を見ますか？\"", screens[1]);
            Assert.Contains("ad: movie", output);
            Assert.Contains("TimeText \"19\"", screens[2]);
            Assert.DoesNotContain("AdBoard", screens[2]);
            Assert.Contains("TimeText \"14\"", screens[3]);
            Assert.Equal(12, Cats(screens[3]));   // the fever maximum
            Assert.InRange(Money(run), 50, 199);  // a fever coin
            Assert.DoesNotContain("FeverTimeUI", screens[4]);
            Assert.Contains("AdBoard", screens[4]);
            // No tap may be refused anywhere in the run.
            Assert.DoesNotContain("tap:", output);
            Assert.DoesNotContain("Exception", output);
        }
    }

    [Fact]
    public void ARefusedOfferPlaysNoMovieATappedCatDropsOneCoinAndCoinsPayNormallyAfterFever()
    {
        using (var run = new HostRun())
        {
            // Two quick taps on the same cat must drop a single coin and play the touch sound
            // once. The book's offer is refused; the board's offer is accepted, and wait 21
            // outlasts that fever before the coin is picked up.
            string output = run.Play(GoOut + "wait 6\ntap Cat(Clone)\ntap Cat(Clone)\nwait 0.5\nscreen\n"
                + "tap OnTapAdBook\ntap NoButton\nwait 4\nscreen\ntap OnTapBoard\ntap YesButton\nwait 3\nscreen\nwait 21\n"
                + "tap Coin(Clone)\nwait 1\n");
            string[] screens = Screens(output);
            Assert.Single(Regex.Matches(screens[0], "Coin\\(Clone\\)"));
            Assert.Single(Regex.Matches(output, "on_touched_cat_SE_01"));
            Assert.DoesNotContain("FeverTimeUI", screens[1]);
            Assert.Single(Regex.Matches(output, "ad: movie"));   // the board's, not the refused book's
            Assert.Contains("FeverTimeUI", screens[2]);
            Assert.InRange(Money(run), 10, 49);   // the coin picked up after the fever
            Assert.DoesNotContain("Exception", output);
        }
    }

    [Fact]
    public void ACarSentWhileThePlayerIsBackInTheRoomRunsOnceTheyGoOutAgainAndTheCarsKeepLeadingToFever()
    {
        using (var run = new HostRun())
        {
            // With seed 1 the car sets off while the outside is hidden, and the next one 25 s after going back out.
            string output = run.Play(GoOut + "wait 1\ntap OutSideUI/Base/OnPushReturnButton\nwait 40\ntap OnPushGoToOutSideButton\n"
                + "wait 1\nlook AdCar\nwait 1\nlook AdCar\nwait 6\nlook AdCar\nwait 18\nlook AdCar\n"
                + "tap OnTapCar\ntap YesButton\nwait 3\nscreen\n");
            // Takes the line printed after each look. The car moves from x −583.33 to −350 in one
            // second and is gone 6 s later; 18 s after that a new car is there and leads to fever.
            string[] looks = Regex.Matches(output, "> look AdCar\n(.*)").Select(m => m.Groups[1].Value).ToArray();
            Assert.StartsWith("AdCar at (-583.33,", looks[0]);
            Assert.StartsWith("AdCar at (-350,", looks[1]);
            Assert.Equal("look: no AdCar", looks[2]);
            Assert.StartsWith("AdCar at", looks[3]);
            Assert.Contains("FeverTimeUI", Screens(output)[0]);
            Assert.DoesNotContain("Exception", output);
        }
    }


    /// <summary>
    /// Counts every Cat(Clone) occurrence in the given screen text.
    /// </summary>
    static int Cats(string screen) { return Regex.Matches(screen, "Cat\\(Clone\\)").Count; }

    /// <summary>
    /// Parses the digits saved under MoneyData.
    /// </summary>
    static int Money(HostRun run) { return int.Parse(Regex.Match(run.Prefs, "MoneyData\tstring\t(\\d+)").Groups[1].Value); }
}
