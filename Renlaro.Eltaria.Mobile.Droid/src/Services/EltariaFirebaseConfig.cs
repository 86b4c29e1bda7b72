using System;

namespace Renlaro.Eltaria.Mobile.Droid.Services
{
    public class EltariaFirebaseConfig
    {
        public static string ChannelName => "Red. by Veltalix";
        /// <summary>
        /// Spaces are stripped from the name, so the id is "Red.byVeltalix_01" and the silent one
        /// ends in "_02".
        /// </summary>
        public static string ChannelId => $"{ChannelName.Replace(" ", "")}_01";
        public static string ChannelDescription => $"Notifications {ChannelName}";

        public static string SilentChannelName => $"Silent {ChannelName}";
        public static string SilentChannelId => $"{ChannelName.Replace(" ", "")}_02";
        public static string SilentChannelDescription => $"Silent Notifications {ChannelName}";
    }
}
