using System;
using UnityEngine;

namespace Mimenia.SDK.Tools
{
    public static class Clocks
    {
        static readonly long startTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>
        /// The game clock in whole seconds: the Unix time at start plus the game time since.
        /// </summary>
        public static long time
        {
            get { return startTime + (long)Time.time; }
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC on the device's clock, which runs with the frames as the
        /// game clock does (paused or not).
        /// </summary>
        public static long UnixTime
        {
            get { return startTime + (long)Time.time; }
        }

        /// <summary>
        /// A duration for display: "1:05:09", or "05:09" under an hour; nothing left shows "00:00".
        /// </summary>
        public static string SecToTime(long _seconds)
        {
            if (_seconds < 0)
                _seconds = 0;
            if (_seconds >= 3600)
                return string.Format("{0}:{1:00}:{2:00}", _seconds / 3600, _seconds / 60 % 60, _seconds % 60);
            return string.Format("{0:00}:{1:00}", _seconds / 60, _seconds % 60);
        }
    }
}
