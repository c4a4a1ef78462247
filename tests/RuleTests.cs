using System.Collections.Generic;
using Xunit;

/// <summary>
/// Rules the jobs rest on, called directly where no scene is needed.
/// </summary>
public class RuleTests
{
    [Fact]
    public void GachaLotteryFollowsTheWeightsAndNeverDrawsAZeroWeight()
    {
        UnityEngine.Random.InitState(3);
        var weights = new Dictionary<CharacterID, float> { { (CharacterID)0, 0f }, { (CharacterID)1, 1f }, { (CharacterID)2, 3f } };
        var counts = new Dictionary<CharacterID, int> { { (CharacterID)0, 0 }, { (CharacterID)1, 0 }, { (CharacterID)2, 0 } };
        for (int i = 0; i < 4000; i++) counts[ProbabilityCalculator.Lottery(weights)]++;

        Assert.Equal(0, counts[(CharacterID)0]);
        Assert.InRange(counts[(CharacterID)2] / (float)counts[(CharacterID)1], 2.6f, 3.4f);
    }
}
