/*
 * Pools Coin objects, calling the inherited InitializeTimer when the scene starts.
 */
using UnityEngine;

public class CoinPool : ObjectPool<Coin> {

    void Start()
    {
        InitializeTimer();
    }
}
