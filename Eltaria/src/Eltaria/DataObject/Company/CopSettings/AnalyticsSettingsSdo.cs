/*
 * Groups analytics objective values for super ambassadors and ambassadors as settable properties
 * with no validation, so any integer, zero or negative included, is accepted.
 */
namespace Eltaria.DataObject.Company.CopSettings
{
    public class AnalyticsSettingsSdo
    {
        // Objectifs Super Ambassadeurs

        public int SharesSuperAmbassador { get; set; }

        // Objectifs Ambassadeurs

        public int ObjShareAmbassador { get; set; }
        public int ObjPercentAmbassador { get; set; }
        public int ObjReachAmbassador { get; set; }
        public int ObjLeadAmbassador { get; set; }
        public int ObjClickAmbassador { get; set; }
        /// <summary>
        /// The only double objective, so unlike the integer targets it can carry a fractional
        /// value.
        /// </summary>
        public double ObjPaidMediaAmb { get; set; }
    }
}
