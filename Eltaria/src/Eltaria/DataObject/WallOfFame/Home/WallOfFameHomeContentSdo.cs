/*
 * Models the wall of fame home page as a theme plus one content entry per culture. ToFrontSdo
 * turns it into a front object by picking one content entry for the user's cultures and mapping
 * the theme.
 */
using Eltaria.DataObject.WallOfFame.Theme;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace Eltaria.DataObject.WallOfFame.Home
{
    public class WallOfFameHomeContentSdo
    {
        public WallOfFameHomeContentSdo() { }

        public string CultureName { get; set; }
        public bool IsDefaultCulture { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class WallOfFameHomeFrontSdo
    {
        public WallOfFameHomeFrontSdo() { }

        public string Name { get; set; }
        public string Description { get; set; }
        public WallOfFameFrontThemeSdo WofTheme { get; set; }
    }

    public class WallOfFameHomeSdo
    {
        public WallOfFameHomeSdo() { }

        public WallOfFameThemeSdo WallOfFameTheme { get; set; }
        public List<WallOfFameHomeContentSdo> Contents { get; set; }

        /// <summary>
        /// Starts with no content entries and a theme created from the default theme key.
        /// </summary>
        public static WallOfFameHomeSdo GetNew()
        {
            return new WallOfFameHomeSdo()
            {
                Contents = new List<WallOfFameHomeContentSdo>(),
                WallOfFameTheme = WallOfFameThemeSdo.GetNew(WallOfFameThemeSdo.DefaultThemeKey()),
            };
        }

        /// <summary>
        /// Unlike AdminWallOfFameHomeViewResponseSdo, a missing content entry leaves Name and
        /// Description null rather than empty. WallOfFameTheme must not be null.
        /// </summary>
        public WallOfFameHomeFrontSdo ToFrontSdo(string userCulture, List<string> userContentCulturesList, WofThemeMappingParamsSdo wofThemeMappingParams)
        {
            var translatedContent = TranslatedContentHelper.GetContentForCultures(
                this.Contents,
                userContentCulturesList,
                r => r.CultureName,
                r => r.IsDefaultCulture
            );
            return new WallOfFameHomeFrontSdo()
            {
                Name = translatedContent?.Name,
                Description = translatedContent?.Description,
                WofTheme = WallOfFameTheme.ToFrontSdo(wofThemeMappingParams),
            };
        }
    }
}
