/*
 * Stores a wall-of-fame theme as a key plus optional custom variables. ToFrontSdo turns it into
 * the front-end object. Custom variables win when set; otherwise WofThemeKeyMapperSdo.GetTheme
 * resolves them from the key and mapping parameters. GetNew does not apply DefaultThemeKey, so
 * calling it without an argument leaves the key null.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Eltaria.DataObject.WallOfFame.Theme;

namespace Eltaria.DataObject.WallOfFame
{
    public class WallOfFameThemeSdo
    {
        public static string DefaultThemeKey()
        {
            return "wave-green";
        }
        public static WallOfFameThemeSdo GetNew(string homeThemeKey = null)
        {
            return new WallOfFameThemeSdo()
            {
                WofThemeKey = homeThemeKey
            };
        }
        public int Version { get; set; } = 1;

        /// <summary>
        /// Default empty constructor for Json
        /// </summary>
        public WallOfFameThemeSdo()
        {
            
        }

        public WallOfFameFrontThemeSdo ToFrontSdo(WofThemeMappingParamsSdo mappingParams)
        {
            return new WallOfFameFrontThemeSdo()
            {
                Version = 1,
                WofThemeKey = WofThemeKey,
                WofThemeVars = CustomWofThemeVars ?? WofThemeKeyMapperSdo.GetTheme(WofThemeKey, mappingParams)
            };
        }

        public string WofThemeKey { get; set; } = null;
        public WofThemeVarsSdo CustomWofThemeVars { get; set; } = null;
        public bool IsCustomTheme()
        {
            return CustomWofThemeVars != null;
        }
    }
}
