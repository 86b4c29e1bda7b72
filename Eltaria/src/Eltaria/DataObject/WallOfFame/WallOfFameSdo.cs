/*
 * Stored wall of fame with its translations, items, theme and settings, and its conversion to the
 * front-end form. ToFrontSdo chooses content for the user's cultures, converts each item and the
 * theme, and orders the items by Position. DoValid hands validation to the settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.WallOfFame.Theme;

namespace Eltaria.DataObject.WallOfFame
{
    public class WallOfFameSdo
    {
        public WallOfFameSdo()
        {
        }

        public bool IsDefault() => WofId == Guid.Empty;

        public Guid WofId { get; set; }
        public string InternalName { get; set; }
        public WallOfFameThemeSdo WallOfFameTheme { get; set; }
        public WallOfFameCardsSdo WallOfFameCards { get; set; }

        public WallOfFameSettingsSdo WallOfFameSettings { get; set; }

        public List<WallOfFameContentSdo> Contents { get; set; }
        public int Position { get; set; }
        public Guid? AccessAudienceId { get; set; }
        public string AccessAudienceName { get; set; }

        /// <summary>
        /// userCulture is not read; the content is chosen only from the ordered culture list.
        /// </summary>
        public WallOfFameFrontSdo ToFrontSdo(
            string userCulture,
            List<string> userContentCulturesList,
            WofThemeMappingParamsSdo wofThemeMappingParams
        )
        {
            // Tries each listed culture by exact name, then the default-flagged entry, then the
            // first one; userContent is null when Contents is null or empty, which leaves the
            // texts null.
            var userContent = TranslatedContentHelper.GetContentForCultures(Contents, userContentCulturesList, c => c.CultureName, r => r.IsDefaultCulture);

            // Each item converts through its own override, so badges and leaderboards keep their
            // front subtype.
            var items = WallOfFameCards.WallOfFameItems
                .Safe()
                .Select(it => it.ToFrontSdo())
                .ToList();


            // Only the new list is sorted and the stored order is left as it was; OrderBy is
            // stable, so items with equal positions keep their list order.
            return new WallOfFameFrontSdo()
            {
                WofId = WofId,
                Name = userContent?.Name,
                Description = userContent?.Description,
                ImageShort = userContent?.ImageShort,
                Items = items.OrderBy(it => it.Position).ToList(),
                WofTheme = WallOfFameTheme.ToFrontSdo(wofThemeMappingParams),
                Position = Position,
            };
        }
        
        /// <summary>
        /// Only the settings are validated, and errors go to the callback as a string and an
        /// exception.
        /// </summary>
        public void DoValid(Action<string, Exception> addModelError)
        {
            WallOfFameSettings.DoValid(addModelError);
        }
    }
}
