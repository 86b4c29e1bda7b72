/*
 * Post mapping options as combinable bit flags, e.g. NoShare | Detail gives 66; no member is 0.
 */
using System;
namespace Eltaria.DataObject.Post
{
    [Flags]
    public enum EltariaPostMappingTypeSdo
    {
        Default = 1,
        NoShare = 2,
        NoCampaign = 4,
        SchedulInfoMapping = 8,
        NoUrlInTitle = 16,
        ChainedMediaListMapping = 32,
        Detail = 64
    }
}
