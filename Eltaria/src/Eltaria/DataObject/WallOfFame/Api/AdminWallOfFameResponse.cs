/*
 * Defines the response shapes for the admin wall of fame screens. Each parameterized constructor
 * sets Success to true and stores the lists and objects it is given. The parameterless
 * constructors leave Success false. The home view response goes further: it reduces the
 * multi-culture home content to one name and description, and splits the theme into its key and
 * variables.
 */
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.WallOfFame.Home;
using Eltaria.DataObject.WallOfFame.Theme;
using System.Collections.Generic;

namespace Eltaria.DataObject.WallOfFame.Api
{
    public class AdminWallOfFameListResponseSdo
    {
        public AdminWallOfFameListResponseSdo()
        {
        }

        /// <summary>
        /// Keeps the given list and paging objects as they are, without copying them.
        /// </summary>
        public AdminWallOfFameListResponseSdo(
            List<EntityActionsWrapper<WallOfFameSdo>> wallOfFames,
            PagingItemSdo pagingInfos
        )
        {
            this.Success = true;
            this.PaginatedList = wallOfFames;
            this.PagingInfos = pagingInfos;
        }

        public bool Success { get; set; }

        public PagingItemSdo PagingInfos { get; set; }

        //Disponibilité visuelle des actions en fonction des permissions Wof et du périmètre de chaque résultat
        public List<EntityActionsWrapper<WallOfFameSdo>> PaginatedList { get; set; }
    }

    public class AdminWallOfFameEditLoadResponseSdo
    {
        public AdminWallOfFameEditLoadResponseSdo()
        {
        }

        /// <summary>
        /// Bundles the edited wall of fame with its permitted actions, the items that can still be
        /// added, the language settings and every available theme.
        /// </summary>
        public AdminWallOfFameEditLoadResponseSdo(
            EntityActionsWrapper<WallOfFameSdo> wallOfFame,
            List<WallOfFameItemSdo> addableWofItems,
            LanguageContentInfosSdo languageContentInfos,
            List<WallOfFameFrontThemeSdo> allThemes
        )
        {
            this.Success = true;
            this.WallOfFame = wallOfFame;
            this.AddableWofItems = addableWofItems;
            this.LanguageContentInfos = languageContentInfos;
            this.AllThemes = allThemes;
        }

        public bool Success { get; set; }

        public EntityActionsWrapper<WallOfFameSdo> WallOfFame { get; set; }

        public List<WallOfFameItemSdo> AddableWofItems { get; set; }

        public LanguageContentInfosSdo LanguageContentInfos { get; set; }

        public List<WallOfFameFrontThemeSdo> AllThemes { get; set; }
    }

    public class AdminWallOfFameHomeEditLoadResponseSdo
    {
        public AdminWallOfFameHomeEditLoadResponseSdo()
        {
        }

        public AdminWallOfFameHomeEditLoadResponseSdo(
            WallOfFameHomeSdo wallOfFameHome,
            LanguageContentInfosSdo languageContentInfos,
            List<WallOfFameFrontThemeSdo> allThemes
        )
        {
            this.Success = true;
            this.WallOfFameHome = wallOfFameHome;
            this.LanguageContentInfos = languageContentInfos;
            this.AllThemes = allThemes;
        }

        public bool Success { get; set; }

        public WallOfFameHomeSdo WallOfFameHome { get; set; }

        public LanguageContentInfosSdo LanguageContentInfos { get; set; }

        public List<WallOfFameFrontThemeSdo> AllThemes { get; set; }
    }

    public class AdminWallOfFameHomeViewResponseSdo
    {
        public AdminWallOfFameHomeViewResponseSdo()
        {
        }

        /// <summary>
        /// wallOfFameHome must not be null because its Contents are read, but the theme may be
        /// null.
        /// </summary>
        public AdminWallOfFameHomeViewResponseSdo(WallOfFameHomeSdo wallOfFameHome, List<string> userContentCulturesList, WallOfFameFrontThemeSdo wallOfFameHomeTheme)
        {
            this.Success = true;

            // Passes the user's cultures along with selectors for each content's culture and
            // default flag. The result may be null, which the following lines allow for.
            var translatedContent = TranslatedContentHelper.GetContentForCultures(
                wallOfFameHome.Contents,
                userContentCulturesList,
                r => r.CultureName,
                r => r.IsDefaultCulture
            );
            // A missing content or missing field becomes an empty string, so Name and Description
            // are never null here.
            this.Name = translatedContent?.Name ?? "";
            this.Description = translatedContent?.Description ?? "";

            // With no theme, the key becomes an empty string while the variables stay null.
            this.WofThemeKey = wallOfFameHomeTheme?.WofThemeKey ?? "";
            this.WofThemeVars = wallOfFameHomeTheme?.WofThemeVars;
        }

        public bool Success { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string WofThemeKey { get; set; }

        public WofThemeVarsSdo WofThemeVars { get; set; }
    }
}
