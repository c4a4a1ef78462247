/*
 * Picks one key of a weight table at random, each key's chance being its weight over the sum.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


/// <summary>
/// 確率を計算するクラス
/// </summary>
public class ProbabilityCalculator
{
    public static T Lottery<T>(Dictionary<T, float> _target)
    {
        float total = 0f;
        List<T> list = _target.Keys.ToList();
        List<float> rateList = _target.Values.ToList();

        // 全体の確率を取る
        for (int i = 0; i < rateList.Count; i++)
        {
            total += rateList[i];
        }

        // 全体の確率と乱数から、乱数を確定させる
        float random = Random.Range(0f, total);

        // 索敵
        foreach (var entry in _target)
        {
            // Example: for {A:1, B:3}, a draw of 2.5 leaves 1.5 after A and -1.5 after B, so B
            // wins.
            random -= entry.Value;

            if (random < 0f)
            {
                return entry.Key;
            }
        }

        Debug.Log("抽選失敗");
        return list[0];
    }
}
