namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.MyApps.Admin
{
    using Eltaria.DataObject.MyApps.Admin;
    using Eltaria.DataObject.MyApps.Enums;

    /// <summary>
    /// The <c>MyAppSubmitPcl</c> class.
    /// Contains the data submitted in the news form.
    /// </summary>
    public class MyAppSubmitRequestPcl
    {
        /// <summary>
        /// Gets or sets the submitted app data.
        /// </summary>
        public MyAppEditSdo AppEntity { get; set; }

        /// <summary>
        /// Gets or sets the save action type.
        /// </summary>
        public MyAppSaveActionTypeSdo SaveActionType { get; set; }
    }
}
