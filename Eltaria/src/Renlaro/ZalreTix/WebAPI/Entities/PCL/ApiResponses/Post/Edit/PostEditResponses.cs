/*
 * Groups three post edit responses: a list of selectable items, the Guid of a duplicated post, and
 * the channels that can be assigned, grouped by permission and nullable.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.Common;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Post.Edit
{
    public class SelectListItemResponsePcl : ControllerResponsePcl
    {
        public IEnumerable<SelectListItemSdo> AvailableItemList { get; set; }
    }

    public class PostDuplicateResponsePcl : ControllerResponsePcl
    {
        public Guid DuplicatePostId { get; set; }
    }

    public class PostEditAvailableChannelsResponsePcl : ControllerResponsePcl
    {
        public AssignableChannelsByPermissionLightSdo? AssignableChannels { get; set; }
    }
}
