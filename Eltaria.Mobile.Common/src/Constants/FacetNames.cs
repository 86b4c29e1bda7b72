/*
 * Shared string keys for facet names, so callers use one spelling; const values are inlined into
 * each calling assembly at compile time.
 */
namespace Eltaria.Mobile.Common.Constants
{
    public static class FacetNames
    {
        public const string SocialNetworks = "socialNetwork";
        public const string Categories = "categories";
        public const string Channels = "channels";
        public const string Type = "type";
        public const string State = "state";
        public const string TargetNetwork = "targetNetwork";
        public const string DisplayType = "displayType";
    }
}
