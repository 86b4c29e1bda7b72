/*
 * Turns share-button data objects into SocialNetworkButtonViewModel instances built for the Read
 * social action, passing isConnected through; for lists it defaults to true.
 */
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Models.SocialActions;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.Mobile.Core.ViewModels.Share.SubViewModels.Extensions
{
    public static class ShareExtensions
    {
        public static List<SocialNetworkButtonViewModel> ToButtonViewModels(this List<SocialPostButtonSdo> btns, bool isConnected = true)
        {
            // A null list maps to null, and a null button inside a list maps to a null entry
            // rather than being skipped.
            if (btns == null)
            {
                return null;
            }
            return btns.Select(b => b.ToButtonViewModel(isConnected)).ToList();
        }

        public static SocialNetworkButtonViewModel ToButtonViewModel(this SocialPostButtonSdo btn, bool isConnected)
        {
            if (btn == null)
            {
                return null;
            }

            return new SocialNetworkButtonViewModel(btn, isConnected, SocialActionTypeEnum.Read, true);
        }
    }
}
