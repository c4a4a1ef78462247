/*
 * Frame-driven countdown: StartCountDown copies the full time into the remaining time and adds the
 * timer to Updating, and each Running call subtracts Time.deltaTime. When the remaining time
 * reaches zero, StopCountDown raises the finish event and removes the timer from Updating. In loop
 * mode, the default, the timer then restarts at once and raises the start event again.
 */
using System;
using UnityEngine;

namespace GameTimer
{
    public class Timer : IUpdatable
    {
        private float timeValue;
        private float nowTimeValue;
        private bool isCounting = false;

        private TimerType timerType = TimerType.loop;

        public bool IsFinishCountDown { get { return !isCounting; } }
        public float TimeRemaining { get { return nowTimeValue; } }

        private event Action OnStartCountDown;
        private event Action OnFinishCountDown;

        public Timer() { }

        //************************
        public Timer(float _time)
        {
            timeValue = _time;
            nowTimeValue = _time;
        }

        //**********************
        public Timer(Action _startAction, Action _finishAction)
        {
            // This constructor leaves timeValue at 0, so StartCountDown does nothing until
            // SetValue gives it a time.
            AddStartEvent(_startAction);
            AddFinishEvent(_finishAction);
        }

        //*********************
        public Timer(float _time,Action _startEvent,Action _finishEvent)
        {
            timeValue = _time;
            nowTimeValue = _time;

            AddStartEvent(_startEvent);
            AddFinishEvent(_finishEvent);
        }

        //**********************************
        public void Running()
        {
            CountDown();
        }

        //*******************************
        private void CountDown()
        {
            // This also skips work when Running is called while the timer is stopped or already at
            // zero.
            if (!isCounting || nowTimeValue == 0f)
                return;

            nowTimeValue -= Time.deltaTime;

            // Clamping makes an overshoot land exactly on zero: 0.01 left with a 0.02 frame gives
            // 0, so the equality check below fires.
            nowTimeValue = Mathf.Clamp(nowTimeValue, 0f, float.PositiveInfinity);

            if (nowTimeValue == 0f)
            {
                StopCountDown();

                switch (timerType)
                {
                    case TimerType.once: return;
                    case TimerType.loop : StartCountDown(); break;

                }
            }
        }

        //**********************************
        public void SetValue(float _value)
        {
            // Only the full time changes; a countdown in progress keeps its remaining time until
            // the next StartCountDown.
            timeValue = _value;
        }

        //*****************************
        public void StartCountDown()
        {
            // A zero full time never starts, so an unset timer stays idle.
            if (timeValue == 0f)
                return;

            nowTimeValue = timeValue;
            isCounting = true;
            Updating.AddUpdate(this);

            if (OnStartCountDown != null)
                OnStartCountDown();
        }

        //****************************
        public void StopCountDown()
        {
            // The finish event fires on every stop, including a manual one, not only when the time
            // runs out.
            if (OnFinishCountDown != null)
                OnFinishCountDown();

            Updating.RemoveUpdate(this);
            isCounting = false;
        }

        public void Reset()
        {
            // Unlike StopCountDown, no finish event fires here, and the full time is cleared, so
            // StartCountDown is ignored until SetValue.
            Updating.RemoveUpdate(this);
            isCounting = false;
            timeValue = 0f;
        }

        //***********************************
        public void ChangeTimerType(TimerType _timerType)
        {
            timerType = _timerType;
        }

        //*****************************
        public void AddStartEvent(Action _action)
        {
            if (_action == null)
                return;

            OnStartCountDown += _action;
        }

        public void RemoveStartEvent(Action _action)
        {
            if (_action == null)
                return;

            OnStartCountDown -= _action;
        }

        public void AddFinishEvent(Action _action)
        {
            OnFinishCountDown += _action;
        }

        public void RemoveFinishEvent(Action _action)
        {
            OnFinishCountDown -= _action;
        }

    }
}
