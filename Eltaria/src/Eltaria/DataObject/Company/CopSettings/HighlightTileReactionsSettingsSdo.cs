/*
 * Holds the reaction-highlight tile settings and provides a factory for their starting values.
 */
namespace Eltaria.DataObject.Company.CopSettings
{
    public class HighlightTileReactionsSettingsSdo
    {
        public bool Enabled { get; set; }
        public int NbDaysVisible { get; set; }
        public bool ShowForTwitter { get; set; }
        public bool ShowForLinkedIn { get; set; }
        

        /// <summary>
        /// Builds a new instance on each call, starting disabled with a 10-day visibility window
        /// and both networks shown, so a caller's changes never reach other callers.
        /// </summary>
        public static HighlightTileReactionsSettingsSdo GetDefaultInstance()
        {
            return new HighlightTileReactionsSettingsSdo { Enabled = false, NbDaysVisible = 10, ShowForTwitter = true, ShowForLinkedIn = true };
        }
    }
}
