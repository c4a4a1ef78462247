/*
 * Turns elapsed time into a progress rate. With base 2 and start 10, time 11 gives 0.5, and time
 * 12.5 gives 1.25 and sets IsFinish, since the rate is not clamped.
 */
using UnityEngine;

public class ProcessRateOnTime
{
    public bool IsFinish { get; private set; }
    private float baseTime;
    private float startTime;

    private float difference;
    private float rate;

    //***************************
    public ProcessRateOnTime(float _baseTime,float _startTime)
    {
        baseTime = _baseTime;
        startTime = _startTime;

        IsFinish = false;
    }

    //**********************
    public float GetRate(float _time)
    {
        difference = _time - startTime;

        rate = difference / baseTime;

        if (difference > baseTime)
        {
            IsFinish = true;
        }

        return rate;
    }
}
