/*
 * Returns the list of languages available for all badges, on top of the base response.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Language;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge.Admin
{
    public class CulturesAvailableForAllBadgesResponsePcl : ControllerResponsePcl
    {
        public List<LanguageSdo> CulturesAvailableForAllBadges { get; set; }
    }
}
