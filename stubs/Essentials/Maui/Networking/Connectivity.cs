// Stand-in for Microsoft.Maui.Networking's Connectivity: this machine's network interfaces stand
// for the device's connections.
using System.Net.NetworkInformation;

namespace Microsoft.Maui.Networking
{
    public static class Connectivity
    {
        /// <summary>
        /// Internet when an interface other than loopback is up, Local when only loopback is,
        /// else None.
        /// </summary>
        public static NetworkAccess NetworkAccess
        {
            get
            {
                var up = Up().ToList();
                // Any non-loopback interface that is up counts as Internet, with or without a
                // route out, where MAUI relies on the platform's own internet check.
                if (up.Any(i => i.NetworkInterfaceType != NetworkInterfaceType.Loopback))
                    return NetworkAccess.Internet;
                return up.Count > 0 ? NetworkAccess.Local : NetworkAccess.None;
            }
        }

        public static IEnumerable<ConnectionProfile> ConnectionProfiles =>
            Up().Where(i => i.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(i => i.NetworkInterfaceType switch
                {
                    NetworkInterfaceType.Ethernet or NetworkInterfaceType.GigabitEthernet or NetworkInterfaceType.FastEthernetT or NetworkInterfaceType.FastEthernetFx or NetworkInterfaceType.Ethernet3Megabit => ConnectionProfile.Ethernet,
                    NetworkInterfaceType.Wireless80211 => ConnectionProfile.WiFi,
                    NetworkInterfaceType.Wwanpp or NetworkInterfaceType.Wwanpp2 or NetworkInterfaceType.Ppp => ConnectionProfile.Cellular,
                    _ => ConnectionProfile.Unknown
                })
                .Distinct()
                .ToList();

        private static IEnumerable<NetworkInterface> Up() =>
            NetworkInterface.GetAllNetworkInterfaces().Where(i => i.OperationalStatus == OperationalStatus.Up);
    }
}
