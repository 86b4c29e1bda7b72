/*
 * Gathers what a social wall detail screen needs: the wall config, the choices for public
 * channels, layout modes, languages and channels, flags for widget, embed and filter options, the
 * current permalink and the cross-company group list.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.SocialWall;
using Eltaria.DataObject.SocialWall.Widget;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.SocialWall
{
    public class SocialWallDetailResponsePcl : ControllerResponsePcl
    {
        #region Constructor

        public SocialWallDetailResponsePcl() { }

        #endregion

        public IEnumerable<SelectListItemSdo> AvailablePublicChannels { get; set; }

        public IEnumerable<SelectListItemSdo> AvailableLayoutMode { get; set; }

        public IEnumerable<LanguageSdo> AvailableLanguage { get; set; }

        public EmbedSocialWallConfigSdo SocialWall { get; set; }

        public bool IsCompanyWidgetPageEnabled { get; set; }
        public bool IsWidgetEmbedModeEnabled { get; set; }

        public List<SelectListItemSdo> AvailableChannels { get; set; }

        public bool IsPublicSocialWallFilterEnable { get; set; }


        public bool IsFilterRuleForWidgetsEnable { get; set; }

        public string CurrentCopPermalink { get; set; }

        public List<string> CrossCompanyGroup { get; set; }
    }
}
