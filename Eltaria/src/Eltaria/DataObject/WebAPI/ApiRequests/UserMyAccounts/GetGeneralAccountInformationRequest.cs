using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.UserMyAccounts
{
    public class GetGeneralAccountInformationRequest
    {
        /// <summary>
        /// Social network name
        /// </summary>
        public SocialNetworkNameSdo SocialNetworkName { get; set; }

        /// <summary>
        /// Social account id
        /// </summary>
        public Guid SoaId { get; set; }
    }
}
