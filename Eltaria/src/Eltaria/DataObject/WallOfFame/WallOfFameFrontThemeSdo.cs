/*
 * Carries a theme key and its resolved theme variables to the front end, with Version defaulting
 * to 1; WallOfFameThemeSdo.ToFrontSdo builds it.
 */
using System;
using System.ComponentModel;
using Eltaria.DataObject.WallOfFame.Theme;

namespace Eltaria.DataObject.WallOfFame
{
    public class WallOfFameFrontThemeSdo
    {

        public int Version { get; set; } = 1;

        /// <summary>
        /// Default empty constructor for Json
        /// </summary>
        public WallOfFameFrontThemeSdo()
        {
            
        }

        public string WofThemeKey { get; set; }
        public WofThemeVarsSdo WofThemeVars { get; set; }
    }
}
