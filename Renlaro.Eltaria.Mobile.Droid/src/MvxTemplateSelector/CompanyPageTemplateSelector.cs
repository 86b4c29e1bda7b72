/*
 * Chooses the recycler layout for each company page entry from its entry type. The layout id
 * doubles as the view type, so GetItemLayoutId can pass it straight back.
 */
using System;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.Mobile.Core.ViewModels.CompanyPage;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector
{
    public class CompanyPageTemplateSelector : MvxTemplateSelector<CompanyPageViewModel>
    {
        /// <summary>
        /// The view type is the layout id.
        /// </summary>
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(CompanyPageViewModel forItemObject)
        { 
            // Only these two entry types are supported; any other throws.
            switch (forItemObject.Type)
            {
                case CompanyPageEntryType.Segmentation:
                    // Segmentation entries reuse the subscription item layout.
                    return Resource.Layout.item_subscription;
                case CompanyPageEntryType.ArticleList:
                    // Article lists are shown with the horizontal post action layout.
                    return Resource.Layout.item_post_action_horizontal;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
