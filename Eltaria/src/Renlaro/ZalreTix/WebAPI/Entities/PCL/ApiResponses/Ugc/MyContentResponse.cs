/*
 * Returns the My Content items in mobile form as one list, on top of the base response fields.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.Services.SocialNetworks.Entities;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Ugc;
using Eltaria.DataObject.Post.Suggest;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Ugc
{
    public class MyContentResponse : ControllerResponsePcl
    {
        public IList<MyContentMobileItemSdo> Items { get; set; }
    }
}
