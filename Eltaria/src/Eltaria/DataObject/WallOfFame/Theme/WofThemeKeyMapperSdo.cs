/*
 * Turns a wall-of-fame theme key into display values: a background image path built from a
 * caller-supplied images root, plus seven colours for the main area, the cards and the podium
 * rows. GetTheme first resolves the image file name through GetThemeImageName, then picks colours
 * with a switch on the same key, converting hexadecimal strings through the function carried in
 * WofThemeMappingParamsSdo. The two steps treat unusual keys differently: a blank key gets the
 * default image and the default colours, while an unknown non-blank key keeps its own name as the
 * image file yet receives the default colours. No state is kept between calls, and each call
 * returns a new object.
 */
using System;
using System.Drawing;

namespace Eltaria.DataObject.WallOfFame.Theme
{
    /// <summary>
    /// Holds no fields, so a result depends only on the key and the parameters passed in; the same
    /// inputs give equal colour values on every call, provided the converter behaves the same way
    /// each time.
    /// </summary>
    public static class WofThemeKeyMapperSdo
    {
        /// <summary>
        /// A blank key falls back to the default image, and "space" maps to the file "space-1"; any
        /// other key is used as the file name unchanged.
        /// </summary>
        private static string GetThemeImageName(string themeKey)
        {
            // IsNullOrWhiteSpace covers null, empty and blank keys alike, so "   " resolves here
            // to wave-green, which matches the colours the switch in GetTheme gives the same key
            // through its default branch.
            if (string.IsNullOrWhiteSpace(themeKey))
            {
                return "wave-green";
            }
            // The comparison is exact and case-sensitive: "Space" falls through unchanged to
            // "Space.png", and "space-2" also passes through, so the two space themes load the
            // distinct files space-1.png and space-2.png.
            if (themeKey == "space")
            {
                return "space-1";
            }
            // No check is made that the file exists; an unlisted key such as "sunset" yields
            // "sunset.png" while GetTheme still gives it the default colours.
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
            // mappingParams is dereferenced here on every call, so passing null throws a
            // NullReferenceException whatever the key. A null ImagesPath interpolates as an empty
            // string, giving the relative path "wall-of-fame/Themes/wave-green.png" for a blank
            // key.
            res.MainBackImage = $"{mappingParams.ImagesPath}wall-of-fame/Themes/{GetThemeImageName(themeKey)}.png";

            // Every hexadecimal colour goes through the caller's converter, so mappingParams and
            // its function must be set before any theme other than wave-green, color-explosion or
            // geometry is requested.
            var colorFromHexa = mappingParams.GetColorFromHexaFunc;
            // The three-argument FromArgb sets alpha to 255, so both base colours are fully
            // opaque; only the overlay values built from them carry a lower alpha.
            var blackColor = Color.FromArgb(0, 0, 0);
            var whiteColor = Color.FromArgb(255, 255, 255);
            // Alpha 0 on white makes the overlay fully invisible; themes that want a visible veil
            // over the background image set a partial alpha instead.
            var transparentColor = Color.FromArgb(0, whiteColor);
            // A C# string switch matches by exact ordinal equality, so keys are case-sensitive and
            // "Orange" takes the default branch. Every branch assigns the same seven properties,
            // so a result never carries a value over from another theme; a new branch should set
            // all seven too.
            switch (themeKey)
            {
                case "wave-green":
                // The default label shares this branch, so a null, empty or unknown key also
                // receives these colours.
                default:
                    res.MainBackOpacity = transparentColor;
                    // These values are also the fallback for every unmatched key, so changing them
                    // alters the look of any blank or unknown key as well as of wave-green itself.
                    res.MainBackColor = Color.FromArgb(117, 180, 76);
                    res.MainTextColor = blackColor;
                    res.CardBackColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = Color.FromArgb(117, 180, 76);
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "wave-pink":
                    res.MainBackOpacity = transparentColor;
                    // The converter is called at each use rather than once per colour, so this
                    // branch calls it twice with the same string; any cost or side effect of the
                    // converter is paid on both calls.
                    res.MainBackColor = colorFromHexa("#FB7A7E");
                    res.MainTextColor = whiteColor;
                    res.CardBackColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#FB7A7E");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                //fond bleu ciel (#2cd3fe) avec des textes et tout en blanc
                case "blue":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#2cd3fe");
                    res.MainTextColor = whiteColor;
                    res.CardBackColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#2cd3fe");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                //Le thème Bubbles pour la couleur principale les textes uniquement en violet, #FE8FDC pour le bouton de l’entête et la couleur de fond des Cards #D1F1FC
                case "bubbles":
                    // Alpha 50 of 255 puts a dark veil of about 20% over the background image.
                    res.MainBackOpacity = Color.FromArgb(50, blackColor);
                    res.MainBackColor = colorFromHexa("#fe8fdc");
                    res.MainTextColor = Color.FromArgb(128, 0, 128);
                    res.CardBackColor = Color.FromArgb(209, 241, 252);
                    res.CardTextColor = Color.FromArgb(128, 0, 128);
                    res.PodiumRowBackColor = colorFromHexa("#fe8fdc");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                //Diagonal Blue #19b5fe
                case "diagonal-blue":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#19b5fe");
                    res.MainTextColor = whiteColor;
                    res.CardBackColor = whiteColor;
                    // Card text here is black on the white card background.
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#19b5fe");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                //Diagonal Green #53cac4
                case "diagonal-green":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#53cac4");
                    res.MainTextColor = whiteColor;
                    res.CardBackColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#53cac4");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                // The case label stays "space" even though GetThemeImageName turns this key into
                // the file name space-1; colours are chosen by the key the caller passed, not by
                // the file name.
                case "space":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#128e8c");
                    res.MainTextColor = whiteColor;
                    res.CardBackColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#128e8c");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "star-blue":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#02a6fe");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#02a6fe");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "color-explosion":
                    res.MainBackOpacity = transparentColor;
                    // The main background here is opaque black from FromArgb, so in this branch
                    // only the podium row goes through the converter.
                    res.MainBackColor = blackColor;
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#F98530");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "dark-gradient":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#1e045a");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    // In this and most later branches the podium row uses a second converted
                    // colour distinct from the main background, so the converter is called with
                    // two different strings.
                    res.PodiumRowBackColor = colorFromHexa("#3508E6");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "dark-red":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#5c1028");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#FD0002");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "energy":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#ff1700");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#FEA000");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "geometry":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = whiteColor;
                    res.MainTextColor = blackColor;
                    // Cards get an opaque grey built from RGB so they stand apart from the white
                    // main background set just above.
                    res.CardBackColor = Color.FromArgb(200, 200, 200);
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = blackColor;
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "leaf-shade":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#f6ddd8");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = blackColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = blackColor;
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "light-bloc":
                    // Alpha 120 of 255 puts a white veil of about 47% over the background image.
                    res.MainBackOpacity = Color.FromArgb(120, whiteColor);
                    res.MainBackColor = colorFromHexa("#70b5fe");
                    res.CardBackColor = whiteColor;
                    // From this branch on, several themes give the main text a converted colour
                    // instead of black or white, so MainTextColor also depends on the converter
                    // there.
                    res.MainTextColor = colorFromHexa("#002CB8");
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#000D37");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "orange":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#fd811b");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = colorFromHexa("#461100");
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#F43600");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "pastel-bicolor":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#a5c5de");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = colorFromHexa("#3B576A");
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#CC98AD");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "pastel-forms":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#f2c3cd");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = colorFromHexa("#355878");
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#CE5B74");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "pastel-gradient":
                    // Alpha 127 of 255 gives a white veil of about half opacity.
                    res.MainBackOpacity = Color.FromArgb(127, whiteColor);
                    res.MainBackColor = colorFromHexa("#dac6ed");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = colorFromHexa("#5D36E1");
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#5D36E1");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "pastel-light":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#ffeeec");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = blackColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#FEA6BE");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "pastel-sun":
                    // Alpha 166 of 255 gives a white veil of about 65%; this theme also uses dark
                    // blue text on the cards and the podium rows instead of black or white.
                    res.MainBackOpacity = Color.FromArgb(166, whiteColor);
                    res.MainBackColor = colorFromHexa("#e8c8d9");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = colorFromHexa("#002C84");
                    res.CardTextColor = colorFromHexa("#002C84");
                    res.PodiumRowBackColor = colorFromHexa("#F3CE8A");
                    res.PodiumRowTextColor = colorFromHexa("#002C84");
                    break;
                case "purple-blur":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#2032a3");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#181A64");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "purple-dots":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#5917b0");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#BC00FF"); ;
                    res.PodiumRowTextColor = whiteColor;
                    break;
                case "purple-waves":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#6944ad");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#FD7863");
                    res.PodiumRowTextColor = whiteColor;
                    break;
                // Reached only by the literal key "space-2"; "space-1" is not a case label, so
                // passing that file name as a key gives space-1.png with the default colours.
                case "space-2":
                    res.MainBackOpacity = transparentColor;
                    res.MainBackColor = colorFromHexa("#072759");
                    res.CardBackColor = whiteColor;
                    res.MainTextColor = whiteColor;
                    res.CardTextColor = blackColor;
                    res.PodiumRowBackColor = colorFromHexa("#9604FF");
                    res.PodiumRowTextColor = whiteColor;
                    break;
            }

            // res is created inside each call, so a caller may change its properties without
            // affecting later results.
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
        /// <summary>
        /// Prefixed verbatim to "wall-of-fame/Themes/" in GetTheme, so it needs its trailing
        /// separator; "/img" would give "/imgwall-of-fame/Themes/orange.png".
        /// </summary>
        public string ImagesPath { get; set; }
        /// <summary>
        /// Receives strings such as "#FB7A7E" and "#fe8fdc", each with a leading '#' and six hex
        /// digits in upper or lower case, so the converter must accept both cases with the hash
        /// included.
        /// </summary>
        public Func<string, Color> GetColorFromHexaFunc { get; set; }
    }
}
