/*
 * Chooses the row layout for each audience picker item by its type, header or item, and uses that
 * layout resource id as the view type, so GetItemLayoutId only returns it unchanged.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Audience;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector
{
    internal class AudienceItemTemplateSelector : MvxTemplateSelector<BaseAudiencePickerItemViewModel>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(BaseAudiencePickerItemViewModel BaseAudienceViewModel)
        {
            switch (BaseAudienceViewModel.Type)
            {
                case AudiencePickerItemType.Header:
                    return Resource.Layout.item_audience_header;
                case AudiencePickerItemType.Item:
                    return Resource.Layout.item_audience;
                default:
                    // Any type other than the two handled has no layout and throws instead of
                    // showing a row with the wrong layout.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
