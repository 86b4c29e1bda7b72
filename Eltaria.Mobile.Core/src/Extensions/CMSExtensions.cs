/*
 * Maps both kinds of shared-CMS data object, the per-post one and the general one, to
 * ShareCmsViewModel, either singly or as a sequence. Each list overload calls its single-item
 * overload, which passes the object to the matching view model constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.ShareCMS;
using Eltaria.Mobile.Core.ViewModels.Share.CMS;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class CMSExtensions
    {
        public static IEnumerable<ShareCmsViewModel> ToViewModels(this IEnumerable<FrontShareCmsByPostSdo> cms)
        {
            // ToList builds every view model at call time, so enumerating the result again does
            // not build new ones.
            return cms.Select(c => c.ToViewModel())
                      .ToList();
        }

        public static IEnumerable<ShareCmsViewModel> ToViewModels(this IEnumerable<FrontShareCmsSdo> cms)
        {
            return cms.Select(c => c.ToViewModel())
                      .ToList();
        }

        public static ShareCmsViewModel ToViewModel(this FrontShareCmsByPostSdo cms)
        {
            return new ShareCmsViewModel(cms);
        }

        public static ShareCmsViewModel ToViewModel(this FrontShareCmsSdo cms)
        {
            return new ShareCmsViewModel(cms);
        }
    }
}
