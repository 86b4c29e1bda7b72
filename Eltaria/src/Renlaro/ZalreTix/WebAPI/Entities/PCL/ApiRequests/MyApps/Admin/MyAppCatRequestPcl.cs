namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.MyApps.Admin
{
    using Eltaria.DataObject.MyApps.Admin;
    using System;

    /// <summary>
    /// The <c>MyAppCatPcl</c> class.
    /// Contains the data to create or to update a category for apps.
    /// </summary>
    public class MyAppCatRequestPcl
    {
        /// <summary>
        /// Gets or sets the MYAPP category name.
        /// </summary>
        public string CatName { get; set; }

        /// <summary>
        /// Gets or sets the MYAPP category identifier.
        /// </summary>
        public Guid CatId { get; set; }
    }
}
