/*
 * Plain data holder grouping one channel's moblocks and posts, a pin filter, a PostsListDescriptor
 * of post keys and an IsFromCache flag, with no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.Services.Posts.Models
{
    public class GetMoblocksResult
    {
        public Eltaria.DataObject.Post.PostPinFilterSdo PostPinFilter { get; set; }

        public Guid ChannelId { get; set; }

        public List<Eltaria.DataObject.Moblock.MoblockSdo> Moblocks { get; set; }

        public List<Eltaria.DataObject.Post.EltariaPostSdo> Posts { get; set; }

        public PostsListDescriptor PostListDescriptor { get; set; }

        public bool IsFromCache { get; set; }
    }
}
