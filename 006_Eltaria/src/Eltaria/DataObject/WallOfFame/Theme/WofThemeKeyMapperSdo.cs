using System;
using System.Drawing;

namespace Eltaria.DataObject.WallOfFame.Theme
{
    public static class WofThemeKeyMapperSdo
    {
        /// <summary>
        /// A blank key falls back to the default image, and "space" maps to the file "space-1"; any
        /// other key is used as the file name unchanged.
        /// </summary>
        private static string GetThemeImageName(string themeKey)
        {
            if (string.IsNullOrWhiteSpace(themeKey))
            {
                return "wave-green";
            }
            if (themeKey == "space")
            {
                return "space-1";
            }
            return themeKey;
        }

        /// <summary>
        /// Builds the background image path and the colour set for a theme key. The path is the
        /// images root followed directly by "wall-of-fame/Themes/", so ImagesPath must end with a
        /// separator; for example "/img/" and "orange" give "/img/wall-of-fame/Themes/orange.png".
        /// </summary>
        public static WofThemeVarsSdo GetTheme(string themeKey, WofThemeMappingParamsSdo mappingParams)
        {
            var res = new WofThemeVarsSdo();
            res.MainBackImage = $"{mappingParams.ImagesPath}wall-of-fame/Themes/{GetThemeImageName(themeKey)}.png";

            // Every hexadecimal colour goes through the caller's converter, so mappingParams and
            // its function must be set before any theme other than wave-green, color-explosion or
            // geometry is requested.
            var theoColorHexa = mappingParams.GetColorFromHexaFunc;
            var blackColor = Color.FromArgb(0, 0, 0);
            var whiteColor = Color.FromArgb(255, 255, 255);
            // Alpha 0 on white makes the overlay fully invisible; themes that want a visible veil
            // over the background image set a partial alpha instead.
            var transparentColor = Color.FromArgb(0, whiteColor);
            switch (themeKey)
            {
                case "wave-green":
                // The default label shares this branch, so a null, empty or unknown key also
                // receives these colours.
                default:
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = Color.FromArgb(117, 180, 76);
                    res.MainTextColor = blackColor;
                    res.CardBackColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = Color.FromArgb(117, 180, 76);
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "wave-pink":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#FB7A7E");
                    res.MainTextColor = whiteColor;
                    res.CardBackColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#FB7A7E");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                //fond bleu ciel (#2cd3fe) avec des textes et tout en blanc
                case "blue":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#2cd3fe");
                    res.MainTextColor = whiteColor;
                    res.CardBackColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#2cd3fe");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                //Le thème Bubbles pour la couleur principale les textes uniquement en violet, #FE8FDC pour le bouton de l’entête et la couleur de fond des Cards #D1F1FC
                case "bubbles":
                    // Alpha 50 of 255 puts a dark veil of about 20% over the background image.
                    res.MainBackOpacity = Color.FromArgb(50, blackColor);
                    res.MainBackColor = theoColorHexa("#fe8fdc");
                    res.MainTextColor = Color.FromArgb(128, 0, 128);
                    res.CardBackColor = Color.FromArgb(209, 241, 252);
                    res.CardTextColor = Color.FromArgb(128, 0, 128);
                    res.PodiumRowBackColor = theoColorHexa("#fe8fdc");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                //Diagonal Blue #19b5fe
                case "diagonal-blue":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#19b5fe");
                    res.MainTextColor = whiteColor;
                    res.CardBackColor = whiteColor;
                    // Card text here is black on the white card background.
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#19b5fe");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                //Diagonal Green #53cac4
                case "diagonal-green":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#53cac4");
                    res.MainTextColor = whiteColor;
                    res.CardBackColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#53cac4");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "space":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#128e8c");
                    res.MainTextColor = whiteColor;
                    res.CardBackColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#128e8c");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "star-blue":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#02a6fe");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#02a6fe");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "color-explosion":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = blackColor;
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#F98530");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "dark-gradient":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#1e045a");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#3508E6");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "dark-red":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#5c1028");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#FD0002");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "energy":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#ff1700");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#FEA000");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "geometry":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = whiteColor;
                    res.MainTextColor = blackColor;
                    res.CardBackColor = Color.FromArgb(200, 200, 200);
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = blackColor;
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "leaf-shade":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#f6ddd8");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = blackColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = blackColor;
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "light-bloc":
                    // Alpha 120 of 255 puts a white veil of about 47% over the background image.
                    res.MainBackOpacity = Color.FromArgb(120, whiteColor);
                    res.MainBackColor = theoColorHexa("#70b5fe");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = theoColorHexa("#002CB8");
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#000D37");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "orange":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#fd811b");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = theoColorHexa("#461100");
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#F43600");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "pastel-bicolor":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#a5c5de");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = theoColorHexa("#3B576A");
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#CC98AD");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "pastel-forms":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#f2c3cd");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = theoColorHexa("#355878");
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#CE5B74");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "pastel-gradient":
                    // Alpha 127 of 255 gives a white veil of about half opacity.
                    res.MainBackOpacity = Color.FromArgb(127, whiteColor);
                    res.MainBackColor = theoColorHexa("#dac6ed");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = theoColorHexa("#5D36E1");
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#5D36E1");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "pastel-light":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#ffeeec");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = blackColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#FEA6BE");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "pastel-sun":
                    // Alpha 166 of 255 gives a white veil of about 65%; this theme also uses dark
                    // blue text on the cards and the podium rows instead of black or white.
                    res.MainBackOpacity = Color.FromArgb(166, whiteColor);
                    res.MainBackColor = theoColorHexa("#e8c8d9");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = theoColorHexa("#002C84");
                    res.CardTextColor = theoColorHexa("#002C84");
                    res.PodiumRowBackColor = theoColorHexa("#F3CE8A");
                    res.PodiumRowTextColor = theoColorHexa("#002C84");
                    break;
                case "purple-blur":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#2032a3");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#181A64");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "purple-dots":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#5917b0");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#BC00FF"); ;
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "purple-waves":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#6944ad");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#FD7863");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "space-2":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = theoColorHexa("#072759");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = theoColorHexa("#9604FF");
                    res.PodiumRowTextColor = whiteColor;
                    break;
            }

            return res;
        }
    }

    /// <summary>
    /// Supplied by the caller so this mapping stays free of any particular image root or colour
    /// parser.
    /// </summary>
    public class WofThemeMappingParamsSdo
    {
        public WofThemeMappingParamsSdo() { }
        public string ImagesPath { get; set; }
        public Func<string, Color> GetColorFromHexaFunc { get; set; }
    }
}
