/*
 * Row holder for the collapsible list. It finds the row's expand arrow and sets its drawable and
 * theme tint, starting with the arrow for the expanded state.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.ExpandableItemsAdapter
{
    public class ExpandableListViewHolder : StaticBindableRecyclerViewHolder
    {
        public ImageView ExpandIcon;
        public ExpandableListViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet) : base(itemView, context, staticBindingSet)
        {
            ExpandIcon = itemView.FindViewById<ImageView>(Resource.Id.list_item_category_row_expand);
            // The up arrow comes first, matching the adapter's initial expanded state.
            SetExpandIcon(true);
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java object; ExpandIcon stays null here.
        /// </summary>
        public ExpandableListViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public void SetExpandIcon(bool shouldExpand)
        {
            var resourceId = shouldExpand
                ? Resource.Drawable.ic_arrow_up_grey_24dp
                : Resource.Drawable.ic_arrow_down_gray_24dp;
            ExpandIcon.SetImageResource(resourceId);
            // The tint comes from the theme's foreground hex colour; an unparsable value gives
            // default(Color).
            ExpandIcon.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
        }
    }
}
