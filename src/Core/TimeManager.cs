using UnityEngine;

namespace UnityGame.Core
{
    public class TimeManager
    {
        public static TimeManager Instance { get; } = new TimeManager();

        /// <summary> Seconds since the game started. </summary>
        public float NowTime => Time.time;

        public System.DateTime NowDateTime => System.DateTime.Now;
    }
}
