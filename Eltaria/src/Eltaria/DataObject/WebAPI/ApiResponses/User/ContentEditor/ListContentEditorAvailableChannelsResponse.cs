/*
 * Response carrying content editor channels as a concrete List rather than an IList. The
 * constructor stores the given reference without copying it and passes true to the base.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.User.Profile;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.User.ContentEditor
{
    public class ListContentEditorAvailableChannelsResponse : ControllerResponsePcl
    {
        public ListContentEditorAvailableChannelsResponse(List<UserContentEditorChannelSdo> channels) : base(true)
        {
            Channels = channels;
        }

        public List<UserContentEditorChannelSdo> Channels { get; set; }
    }
}
