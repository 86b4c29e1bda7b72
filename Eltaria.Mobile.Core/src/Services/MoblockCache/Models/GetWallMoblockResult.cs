/*
 * A wall moblock result that also carries the wall's posts, channel id, pin filter and post-list
 * descriptor, which GetMoblocks copies onto its top-level result.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Services.Posts;

namespace Eltaria.Mobile.Core.Services.MoblockCache.Models;

public class GetWallMoblockResult : GetMoblockResult
{
    public List<EltariaPostSdo> Posts { get; set; }
    public Guid ChannelId { get; set; }
    public PostPinFilterSdo PostPinFilter { get; set; }
    public PostsListDescriptor PostListDescriptor { get; set; }
}
