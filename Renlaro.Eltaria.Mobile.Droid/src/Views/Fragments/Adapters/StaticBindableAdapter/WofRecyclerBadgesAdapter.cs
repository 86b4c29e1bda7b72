/*
 * Shows a row of badges capped to what fits the parent's width, turning the last visible slot into
 * a "+N" counter when more items exist. The limit is measured once, in the first
 * OnCreateViewHolder, and stored in _maxCount. The ItemCount getter then caps the count and raises
 * hasMore, which OnBindViewHolder reads to decide whether the final position becomes the counter.
 * The counter uses theme colors when a theme is set and ThemeService button colors otherwise.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.DataObject.WallOfFame.Theme;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Theme;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters.StaticBindableAdapter
{
    [Register("Renlaro.eltaria.Mobile.Droid.Views.Fragments.Adapters.WofRecyclerBadgesAdapter")]
    public class WofRecyclerBadgesAdapter : BaseWofRecyclerAdapter
    {
        /// <summary>
        /// -1 means the limit has not been measured yet; until then ItemCount reports the full
        /// source count.
        /// </summary>
        private int _maxCount;
        private bool hasMore = false;

        public WofRecyclerBadgesAdapter(IMvxAndroidBindingContext bindingContext, WofThemeVarsSdo theme,
            IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, theme, staticBindingSet)
        {
            _maxCount = -1;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (_maxCount == -1)
            {
                var viewGroupWidth = parent.MeasuredWidth;
                // Each slot is taken as 43 dp, converted to pixels with the display density.
                // Example: a 1080 px wide parent at density 2.75 gives 1080 / 118.25 = 9.13,
                // floored to 9 slots. A parent that has not been measured has width 0, which
                // yields a limit of 0.
                _maxCount = (int)Math.Floor(viewGroupWidth / (43f * parent.Context.Resources.DisplayMetrics.Density));
            }

            return base.OnCreateViewHolder(parent, viewType);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            // The counter takes the place of the last visible badge: its image is hidden and the
            // text shows how many items did not fit.
            if (hasMore && position == ItemCount - 1)
            {
                holder.ItemView.FindViewById<ImageView>(2131299069).Visibility = ViewStates.Gone;
                var count = holder.ItemView.FindViewById<TextView>(2131299070);
                // base.ItemCount skips this class's capped override. If it reports all 12 items
                // while _maxCount is 9, the label reads +3.
                count.Text = "+" + (base.ItemCount - _maxCount);
                ThemeHelper.FormatViewText(count, TypefaceStyle.Normal, 15);
                if (_theme != null)
                {
                    count.SetTextColor(_theme.PodiumRowTextColor
                        .GetWofThemeColor(ThemeService.Instance.ButtonsTextColor)
                        .ToAndroidColor());
                    holder.ItemView.FindViewById<FrameLayout>(2131299071).Background =
                        ThemeHelper.GetCircleDrawable(_theme.PodiumRowBackColor
                            .GetWofThemeColor(ThemeService.Instance.ButtonsColor)
                            .ToAndroidColor());
                }
                else
                {
                    count.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
                    holder.ItemView.FindViewById<FrameLayout>(2131299071).Background =
                        ThemeHelper.GetCircleDrawable(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                }

                count.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// This getter has a side effect: exceeding the limit sets hasMore, which OnBindViewHolder
        /// depends on.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (_maxCount == -1) return ItemsSource.Count();
                if (ItemsSource?.Count() > _maxCount)
                {
                    hasMore = true;
                    return _maxCount;
                }

                return ItemsSource.Count();
            }
        }
    }
}
