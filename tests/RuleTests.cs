/*
 * Checks the gacha lottery, time and money formatting, and the list and struct extension methods
 * by calling them directly, with no host run.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// Rules the game rests on, called directly where no scene is needed.
/// </summary>
public class RuleTests
{
    [Fact]
    public void GachaLotteryFollowsTheWeightsAndNeverDrawsAZeroWeight()
    {
        // A fixed seed makes the 4000 draws repeat from run to run, so the range below cannot fail
        // by chance.
        UnityEngine.Random.InitState(3);
        var weights = new Dictionary<CharacterID, float> { { (CharacterID)0, 0f }, { (CharacterID)1, 1f }, { (CharacterID)2, 3f } };
        var counts = new Dictionary<CharacterID, int> { { (CharacterID)0, 0 }, { (CharacterID)1, 0 }, { (CharacterID)2, 0 } };
        for (int i = 0; i < 4000; i++) counts[ProbabilityCalculator.Lottery(weights)]++;

        Assert.Equal(0, counts[(CharacterID)0]);
        // Weights 1 and 3 should give about three draws of character 2 for each draw of character
        // 1, and the band of 2.6 to 3.4 allows for sampling spread.
        Assert.InRange(counts[(CharacterID)2] / (float)counts[(CharacterID)1], 2.6f, 3.4f);
    }

    [Fact]
    public void TimesNumbersAndTextAreFormattedWithoutLosingWhatTheyHold()
    {
        // 59.7 seconds shows as 59 and 3599.7 as 00:59:59 rather than 01:00:00, so the fraction is
        // dropped rather than rounded up, for both the double and the decimal overload.
        Assert.Equal("00:00:59", 59.7.CountToTime());
        Assert.Equal("00:59:59", 3599.7m.CountToTime());
        Assert.Equal("5,000.0 万", PublicMethod.UnitConvert(50000000m));
        Assert.Equal("5,000.0 億", PublicMethod.UnitConvert(500000000000m));
        Assert.Equal("タマ", PublicMethod.ConvertEncoding("タマ", Encoding.UTF8));
    }

    [Fact]
    public void ListsOfOtherLengthsDifferAndStructSettersReachTheCallersValue()
    {
        var a = new Texture2D(1, 1);
        Assert.False(new List<Texture2D> { a }.IsEqual(new List<Texture2D> { a, new Texture2D(1, 1) }));
        Assert.False(new List<Texture2D>().IsEqual(new List<Texture2D> { a }));
        Assert.True(new List<Texture2D> { a }.IsEqual(new List<Texture2D> { a }));

        Vector3 v = Vector3.zero;
        // The asserts read v and c back after the calls, so the setters must change the caller's
        // variable and not a copy.
        v.SetX(2);
        v.SetY(3);
        Assert.Equal(new Vector3(2, 3, 0), v);
        Color c = Color.white;
        // Setting black and then alpha 0.5 must give (0, 0, 0, 0.5).
        c.SetColor(Color.black);
        c.SetColor(0.5f);
        Assert.Equal(new Color(0, 0, 0, 0.5f), c);
    }
}
