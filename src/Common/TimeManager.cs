/*
 * Gives game time in milliseconds from Unity's Time.time, and wall-clock milliseconds from
 * DateTime.Now that never fall below the previously returned value.
 */
using System;
using UnityEngine;

namespace Common
{
    public class TimeManager
    {
        private long PreTime;

        public static TimeManager Instance = new TimeManager();

        public void Init()
        {
        }

        public long GetTime()
        {
            return GetTimeImpl();
        }

        public float CalcTimeElapsed(long startTime)
        {
            return Math.Max(0f, (GetTimeImpl() - startTime) / 1000f);
        }

        private long GetTimeImpl()
        {
            return (long)(Time.time * 1000f);
        }

        public long GetSystemTime()
        {
            long now = DateTime.Now.Ticks / 10000L;
            // If the clock steps back, the last returned value is repeated.
            if (now < PreTime)
            {
                now = PreTime;
            }
            PreTime = now;
            return now;
        }
    }
}
