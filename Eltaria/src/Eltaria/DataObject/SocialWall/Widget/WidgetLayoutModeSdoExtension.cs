/*
 * Turns a widget layout mode into a translation key, a layout label, default dimensions and a QR
 * code flag.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.SocialWall.Widget
{
    public static class WidgetLayoutModeSdoExtension
    {
        /// <summary>
        /// Retourne la trad du label du mode de layout des réseaux sociaux
        /// </summary>
        /// <returns></returns>
        public static string GetTradKey(this WidgetLayoutModeSdo lm)
        {
            // The key uses the enum's numeric value, so a member with value 3 gives
            // "LAYOUT_MOD_3".
            return "LAYOUT_MOD_" + (int)lm;
        }

        public static string ToStringValue(this WidgetLayoutModeSdo spLayout)
        {
            string layout;
            // Each of the seven named modes gets its own label.
            switch (spLayout)
            {
                case WidgetLayoutModeSdo.OneSmall:
                    layout = "1Small";
                    break;
                case WidgetLayoutModeSdo.TwoSmall:
                    layout = "2Small";
                    break;
                case WidgetLayoutModeSdo.OneBig:
                    layout = "1Big";
                    break;
                case WidgetLayoutModeSdo.FourSmall:
                    layout = "4Small";
                    break;
                case WidgetLayoutModeSdo.SixSmall:
                    layout = "6Small";
                    break;
                case WidgetLayoutModeSdo.OneBig_in_4Small:
                    layout = "1Big_in_4Small";
                    break;
                case WidgetLayoutModeSdo.OneBig_vs_4Small:
                    layout = "1Big_vs_4Small";
                    break;

                // An unlisted value gets the same label as OneBig_vs_4Small.
                default:
                    layout = "1Big_vs_4Small";
                    break;
            }
            return layout;
        }

        /// <summary>
        /// OneBig_in_4Small and SixSmall share the default size 700 by 495.
        /// </summary>
        private static readonly Dictionary<WidgetLayoutModeSdo, (int width, int height)> _layoutDefaultdimensions = new Dictionary<WidgetLayoutModeSdo, (int width, int height)>
        {
            { WidgetLayoutModeSdo.OneBig_in_4Small, (700, 495) },
            { WidgetLayoutModeSdo.OneBig_vs_4Small, (960, 400) },
            { WidgetLayoutModeSdo.OneSmall, (295, 200) },
            { WidgetLayoutModeSdo.TwoSmall, (590, 200) },
            { WidgetLayoutModeSdo.OneBig, (588, 400) },
            { WidgetLayoutModeSdo.FourSmall, (590, 400) },
            { WidgetLayoutModeSdo.SixSmall, (700, 495) },
        };

        public static (int width, int height) GetLayoutDefaultDimensions(this WidgetLayoutModeSdo spLayout)
        {
            // The indexer throws KeyNotFoundException for a mode missing from the table, whereas
            // ToStringValue falls back to a label.
            return _layoutDefaultdimensions[spLayout];
        }

        public static bool CanHavePostQrCode(this WidgetLayoutModeSdo spLayout)
        {
            // Only OneBig allows a post QR code.
            return spLayout == WidgetLayoutModeSdo.OneBig;
        }
    }
}
