/*
 * Converts campaign type codes to TypeCampaignSdo and gives each type its header and text colours.
 * Triple and Double get fixed colours; the other types use a caller-supplied colour or a fallback.
 */
using System;

namespace Eltaria.DataObject.Campaign
{
    public static class TypeCampaignSdoExtensions
    {
        /// <summary>
        /// Null or empty input gives None. Matching ignores case but not surrounding spaces, so
        /// "Triple" gives Triple while " triple" gives None.
        /// </summary>
        public static TypeCampaignSdo ToEnum(this string campaignCode)
        {
            if (String.IsNullOrEmpty(campaignCode))
            {
                return TypeCampaignSdo.None;
            }

            switch (campaignCode.ToLowerInvariant())
            {
                case "double":
                    return TypeCampaignSdo.Double;
                case "triple":
                    return TypeCampaignSdo.Triple;
                case "highlight":
                    return TypeCampaignSdo.HighLight;
                default:
                    return TypeCampaignSdo.None;
            }
        }

        /// <summary>
        /// customColor is ignored for Triple and Double. For HighLight and any other value it is
        /// used unless it is null or empty, in which case the fallback is the same value
        /// ToCampaignSdo puts in CampaignMainColor.
        /// </summary>
        public static string GetColorHeader(this TypeCampaignSdo ct, string customColor)
        {
            switch (ct)
            {
                case TypeCampaignSdo.Triple:
                    return "#d91e18";
                case TypeCampaignSdo.Double:
                    return "#f17a72";
                case TypeCampaignSdo.HighLight:
                    return string.IsNullOrEmpty(customColor) ? "#67BD52" : customColor;
                default:
                    return string.IsNullOrEmpty(customColor) ? "#67BD52" : customColor;
            }
        }

        /// <summary>
        /// Follows the same rule as GetColorHeader: Triple and Double always get a fixed text
        /// colour.
        /// </summary>
        public static string GetColorText(this TypeCampaignSdo ct, string customColor)
        {
            switch (ct)
            {
                case TypeCampaignSdo.Triple:
                    return "#ffffff";
                case TypeCampaignSdo.Double:
                    return "#ffffff";
                case TypeCampaignSdo.HighLight:
                    return string.IsNullOrEmpty(customColor) ? "#ffffff" : customColor;
                default:
                    return string.IsNullOrEmpty(customColor) ? "#ffffff" : customColor;
            }
        }
    }
}
