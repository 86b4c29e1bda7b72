namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.SocialAccount
{
    using System;
    using System.Collections.Generic;
    using Eltaria.DataObject.SocialAccount;

    /// <summary>
    /// Soa language request. 
    /// </summary>
    public class UpdateSoaLanguageRequestPcl
    {
        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        public string Language { get; set; }
    }
}
