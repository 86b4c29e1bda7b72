namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Badge
{
    /// <summary>
    /// Note that the meaning is inverted: true turns notifications off.
    /// </summary>
    public class SwitchBadgeEnabledSettingRequestPcl
    {
        /// <summary>
        /// Nouvelle valeur (true = désactive la notification des badges, false = autorise la notification des badges)
        /// </summary>
        public bool IsBadgeEnabled { get; set; }
    }
}
