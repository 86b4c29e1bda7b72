/*
 * Defines the per-type strategy that MoblockCacheService relies on. One handler per moblock type
 * turns a moblock, together with the wall's posts and post-list descriptor, into a cacheable
 * descriptor, and later rebuilds a GetMoblockResult from that descriptor.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.Moblock;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Services.MoblockCache.CacheDescriptors;
using Eltaria.Mobile.Core.Services.MoblockCache.Models;
using Eltaria.Mobile.Core.Services.Posts;

namespace Eltaria.Mobile.Core.Services.MoblockCache;

internal abstract class MoblockCacheHandler : ServiceBase
{
    public abstract Task<GetMoblockResult> GetMoblock(
        CancellationToken ct,
        MoblockDescriptor moblockDescriptor);

    public abstract Task<MoblockDescriptor> GetMoblockDescriptor(
        CancellationToken ct,
        MoblockSdo moblock,
        List<EltariaPostSdo> posts,
        PostsListDescriptor postListDescriptor);
}
