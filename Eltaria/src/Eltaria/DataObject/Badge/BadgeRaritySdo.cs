/*
 * Maps a RaritySdo value to display colours and a translation key. The constructor indexes two
 * parallel seven-entry colour lists by the enum's integer value, so the value must lie between 0
 * and 6.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Badge
{
    public class BadgeRaritySdo
    {
        public string Label { get; set; }
        static string BaseTradKey = "MYBADGE_RARITY_";
        public RaritySdo Type { get; set; }

        public string TextColor { get; set; }
        public string BackgroundColor { get; set; }
        public BadgeRaritySdo()
        {
        }
        /// <summary>
        /// The parameterless constructor leaves both colours null; only this constructor fills
        /// them.
        /// </summary>
        public BadgeRaritySdo(RaritySdo type)
        {
            Type = type;
            TextColor = textColor[(int)type];
            BackgroundColor = backgroundColor[(int)type];
        }
        static List<string> backgroundColor = new List<string>() { "#eeeeee","#eeeeee", "#9d9d9d", "#74d336", "#0070dd", "#a335ee", "#ff8000" };
        static List<string> textColor = new List<string>() { "#9e9e9e", "#9e9e9e", "#ffffff", "#ffffff", "#ffffff", "#ffffff", "#ffffff" };

        public string TradKey()
        {
            return BaseTradKey + Type.ToString().ToUpperInvariant();
        }
    }
}
