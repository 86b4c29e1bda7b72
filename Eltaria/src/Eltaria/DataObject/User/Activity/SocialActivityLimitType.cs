using System;

namespace Eltaria.DataObject.User.Activity
{
    /// <summary>
    /// Marked obsolete, so using it produces a compiler warning. Values 0 to 5 are explicit, so the
    /// numbers stay stable even if members are reordered.
    /// </summary>
    [Obsolete]
    public enum SocialActivityLimitType
    {
        /// <summary>
        /// Hier
        /// </summary>
        Yesterday = 0,

        /// <summary>
        /// Aujourd'hui
        /// </summary>
        Today = 1,

        /// <summary>
        /// 7 derniers jours
        /// </summary>
        Lastweek = 2,

        /// <summary>
        /// 30 derniers jours
        /// </summary>
        Last30Days = 3,

        /// <summary>
        /// 6 derniers mois
        /// </summary>
        Last6Months = 4,

        /// <summary>
        /// 12 derniers mois
        /// </summary>
        Last12Months = 5
    }
}
