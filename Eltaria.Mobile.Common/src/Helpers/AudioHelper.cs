using System;

namespace Eltaria.Mobile.Common.Helpers
{
    /// <summary>
    /// Durations of audio as the players and the recorder show them: whole minutes, then seconds
    /// on two digits (75.4 s gives "1:15"). A negative duration shows as "0:00".
    /// </summary>
    public static class AudioHelper
    {
        public static string GetDuration(double seconds)
        {
            var duration = TimeSpan.FromSeconds(Math.Max(0, Math.Floor(seconds)));
            return $"{(int)duration.TotalMinutes}:{duration.Seconds:00}";
        }
    }
}
