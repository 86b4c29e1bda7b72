using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Common.Models.SocialNetworks
{
    public static class SocialNetworksUtils
    {
        /// <summary>
        /// Every network the app knows, each with its display name (twitter reads "X"); none is
        /// left out.
        /// </summary>
        public static IEnumerable<ISocialNetworkDetail> SocialNetworks()
        {
            return Enum.GetValues(typeof(SocialNetworkNameSdo)).Cast<SocialNetworkNameSdo>()
                .Where(n => n != SocialNetworkNameSdo.none)
                .Select(n => new SocialNetworkDetail(n, n.GetDisplayName()));
        }
    }
}
