namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.SocialAccount
{
    using System;
    using Eltaria.DataObject.SocialAccount;

    public class UpdateSoaTypeRequestPcl
    {
        /// <summary>
        /// Gets or sets the soa identifier.
        /// </summary>
        public Guid SoaId { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public SocialAccountTypeSdo Type { get; set; }
    }
}
