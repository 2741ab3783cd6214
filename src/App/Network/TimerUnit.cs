/*
 * Holds a time in seconds on TimeManager's running clock (NowTime) and converts it to and from
 * DateTime ticks so it can be stored between sessions. Save turns Timer into a wall-clock moment
 * and Load maps that moment back onto the new session's clock, so real time that passed while away
 * is included. Operators let it be shifted and compared with plain floats.
 */
using System;
using System.Net.NetworkInformation;
using UnityEngine;
using UnityGame.Core;


namespace UnityGame.App.Network
{
    public class TimerUnit
    {
        // 1f = 1초
        public float Timer { get; set; }
        // 생성자
        public TimerUnit()
        {
            Timer = 0f;
        }

        public TimerUnit(float timer)
        {
            Timer = timer;
        }

        /// <summary>
        /// Changes the given instance and returns it, so every reference to that object sees the
        /// new value.
        /// </summary>
        public static TimerUnit operator +(TimerUnit unit, float value)
        {
            unit.Timer += value;
            return unit;
        }

        public static float operator -(TimerUnit unit, float value)
        {
            return unit.Timer - value;           
        }

        public static float operator -(float value, TimerUnit unit)
        {
            return value - unit.Timer;
        }

        public static bool operator <(float value, TimerUnit unit)
        {
            return value < unit.Timer;
        }

        public static bool operator >(float value, TimerUnit unit)
        {
            return value > unit.Timer;
        }

        public static bool operator < (TimerUnit unit, float value)
        {
            return unit.Timer < value;
        }

        public static bool operator > (TimerUnit unit, float value)
        {
            return unit.Timer > value;
        }

        // 기존 시간을 지금은 몇초가 지난 상황인지 계산하여 다음번 로딩시 시간을 알맞게 처리하도록 설정
        public long Save()
        {
            // Example: NowTime 100 and Timer 40 give 60, so the stamp is the current date minus 60
            // seconds.
            float deltaTimer = TimeManager.Instance.NowTime - Timer;
            System.DateTime stamp = TimeManager.Instance.NowDateTime.AddSeconds(-deltaTimer);
            return stamp.Ticks;
        }

        // 현재 실시간 정보와 계산하여 시간산출
        public void Load(long ticks)
        {
            System.DateTime stamp = new System.DateTime(ticks);
            var delta = TimeManager.Instance.NowDateTime.Subtract(stamp);
            // Example: a stamp 90 seconds old with NowTime 10 gives Timer -80, so negative values
            // are possible.
            Timer = TimeManager.Instance.NowTime - (float) delta.TotalSeconds;
        }
    }
}
