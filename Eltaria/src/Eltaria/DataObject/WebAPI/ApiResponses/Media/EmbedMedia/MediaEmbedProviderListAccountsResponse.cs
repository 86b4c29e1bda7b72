/*
 * Lists MediaEmbedProviderAccountSdo accounts. The list constructor passes true to the base and
 * stores the list as given. The parameterless one leaves Accounts null until it is assigned or
 * deserialized.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Media.Embed;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Media.EmbedMedia;

public class MediaEmbedProviderListAccountsResponse : ControllerResponsePcl
{
    public MediaEmbedProviderListAccountsResponse() { }

    public MediaEmbedProviderListAccountsResponse(List<MediaEmbedProviderAccountSdo> accounts)
        : base(true)
    {
        Accounts = accounts;
    }

    public List<MediaEmbedProviderAccountSdo> Accounts { get; set; }
}
