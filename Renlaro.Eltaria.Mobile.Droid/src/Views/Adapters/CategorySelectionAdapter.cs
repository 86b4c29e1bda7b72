/*
 * Binds category rows in a selectable recycler list and turns taps into checkbox toggles. On bind,
 * each row's checkbox is tinted from the theme and matched by Id against SelectedCategories. On
 * tap, the box flips and the category is passed to the handler given at construction.
 * SelectedCategories is never changed here, so the handler's owner must keep it current or rebound
 * rows will show stale state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.Runtime;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Bindings;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using Eltaria.Mobile.Theme;
using Eltaria.DataObject.ChannelCategory;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    [Register("renlaro.eltaria.mobile.droid.views.adapters.CategorySelectionAdapter")]
    internal class CategorySelectionAdapter : StaticBindableRecyclerAdapter
    {
        private EventHandler<CategoryLightSdo> OnItemAdapterClick;

        public List<CategoryLightSdo> SelectedCategories { get; set; }

        public CategorySelectionAdapter( EventHandler<CategoryLightSdo> itemClick, IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, staticBindingSet)
        {
            OnItemAdapterClick = itemClick;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = GetItem(position);
            var viewHolder = (IMvxRecyclerViewHolder)holder;
            viewHolder.DataContext = item;

            // Holders are recycled and rebound, so handlers are removed before being added;
            // without the removal a reused holder would gain one extra subscription per bind and
            // fire a tap several times.
            viewHolder.Click -= OnItemViewClick;
            viewHolder.LongClick -= OnItemViewLongClick;

            viewHolder.Click += OnItemViewClick;
            viewHolder.LongClick += OnItemViewLongClick;

            if (item is CategoryLightSdo category)
            {
                var checkedButton = holder.ItemView.FindViewById<CheckBox>(Resource.Id.itemSelectionCategoriesCheckBox);
                checkedButton.ButtonTintList = ColorStateList.ValueOf(ThemeService.Instance.PopupButtonColor.ToAndroidColor());
                checkedButton.Enabled = true;
                // When SelectedCategories is null both comparisons yield null, neither branch runs
                // and a recycled box keeps its last state. Example: the list holds Id 7, this row
                // is Id 7 and the box is unchecked, so it becomes checked.
                if (SelectedCategories?.Any(u => u.Id == category.Id) == true && !checkedButton.Checked)
                {
                    checkedButton.Checked = true;
                }
                else if (SelectedCategories?.Any(u => u.Id == category.Id) == false && checkedButton.Checked)
                {
                    checkedButton.Checked = false;
                }
            }
        }

        protected override void OnItemViewClick(object sender, EventArgs e)
        {
            base.OnItemViewClick(sender, e);
            var item = (sender as MvxRecyclerViewHolder)?.DataContext;

            if (item is CategoryLightSdo category)
            {
                var checkedButton = ((MvxRecyclerViewHolder) sender).ItemView.FindViewById<CheckBox>(Resource.Id.itemSelectionCategoriesCheckBox);
                // Only the view is toggled; the handler runs afterwards and sees the box already
                // in its new state.
                checkedButton.Checked = !checkedButton.Checked;
                OnItemAdapterClick.Invoke(sender, category);
            }
        }
    }
}
