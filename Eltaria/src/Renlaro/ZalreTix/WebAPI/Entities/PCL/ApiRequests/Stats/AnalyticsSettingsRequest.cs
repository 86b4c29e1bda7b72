/*
 * Holds the ambassador analytics values sent in a request and copies them into the settings data
 * object through ToSdo.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using Eltaria.DataObject.Company.CopSettings;

    public class AnalyticsSettingsRequest
    {
        public int SharesSuperAmbassador { get; set; }
        public int ObjShareAmbassador { get; set; }
        public int ObjPercentAmbassador { get; set; }
        public int ObjReachAmbassador { get; set; }
        public int ObjLeadAmbassador { get; set; }
        public int ObjClickAmbassador { get; set; }
        /// <summary>
        /// This is the only fractional value, while the others are whole numbers.
        /// </summary>
        public double ObjPaidMediaAmb { get; set; }

        /// <summary>
        /// Copies all seven properties one to one into a new object, so a property added to this
        /// class is dropped unless it is also assigned in this initializer.
        /// </summary>
        public AnalyticsSettingsSdo ToSdo()
        {
            return new AnalyticsSettingsSdo
            {
                SharesSuperAmbassador = SharesSuperAmbassador,
                ObjShareAmbassador = ObjShareAmbassador,
                ObjPercentAmbassador = ObjPercentAmbassador,
                ObjReachAmbassador = ObjReachAmbassador,
                ObjPaidMediaAmb = ObjPaidMediaAmb,
                ObjLeadAmbassador = ObjLeadAmbassador,
                ObjClickAmbassador = ObjClickAmbassador,
            };
        }
    }
}
