/*
 * Recolors the rows of a static-bindable RecyclerView with a wall-of-fame theme after the base
 * class has done its own binding. The theme is held in a protected field that subclasses share.
 * OnBindViewHolder picks a recoloring method from the row's view type, which here equals a layout
 * resource id. Each method looks up views by numeric id and sets card, text and circle background
 * colors from the theme, passing a ThemeService color alongside each theme color. SetTheme swaps
 * the theme and triggers a full rebind, so rows already on screen pick it up.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.DataObject.WallOfFame.Theme;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Badges;
using Eltaria.Mobile.Theme;
using WallOfFameDetailUserViewModel = Eltaria.Mobile.Core.ViewModels.Badges.WallOfFameDetailUserViewModel;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters.StaticBindableAdapter
{
    [Register("Renlaro.eltaria.Mobile.Droid.Views.Fragments.Home.Adapters.BaseWofRecyclerAdapter")]
    public class BaseWofRecyclerAdapter : StaticBindableRecyclerAdapter
    {
        /// <summary>
        /// Read by every bind in this class and in its subclasses. When it is null,
        /// OnBindViewHolder here leaves the base binding untouched, and only the badges subclass
        /// falls back to ThemeService colors.
        /// </summary>
        protected WofThemeVarsSdo _theme;

        public BaseWofRecyclerAdapter(IMvxAndroidBindingContext bindingContext,
            WofThemeVarsSdo theme, IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(
            bindingContext, staticBindingSet)
        {
            _theme = theme;
        }

        /// <summary>
        /// Replacing the field alone would not repaint rows already on screen, so the whole data
        /// set is marked changed and the visible rows go back through OnBindViewHolder.
        /// </summary>
        public void SetTheme(WofThemeVarsSdo theme)
        {
            _theme = theme;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// The base binding runs first so the colors set here override whatever it applied. View
        /// types not listed in the switch keep the base styling.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            if (_theme != null)
                switch (holder.ItemViewType)
                {
                    case Resource.Layout.simple_badge_podium:
                        BindThemeWofBadges(holder);
                        break;
                    case Resource.Layout.simple_badge_ranking_section_row:
                        BindThemeWofUsers(holder);
                        break;
                    case Resource.Layout.simple_badge_ranking_section_separator:
                        BindThemeWofUsersSeparator(holder);
                        break;
                    case Resource.Layout.simple_badge_section_row:
                        BindThemeWof(holder);
                        break;
                }
        }

        /// <summary>
        /// Styles a plain section row: the card gets the theme's card back color, passed through
        /// AdjustAlpha(0.5f) and cast to an int color, and two text views get the card text color.
        /// </summary>
        private void BindThemeWof(RecyclerView.ViewHolder holder)
        {
            var cardBackgroundColor = _theme.CardBackColor.GetWofThemeColor(ThemeService.Instance.ViewsBackgroundColor)
                .ToAndroidColor();
            holder.ItemView.FindViewById<CardView>(2131299094)
                .SetCardBackgroundColor((int)cardBackgroundColor.AdjustAlpha(0.5f));
            holder.ItemView.FindViewById<TextView>(2131299097)
                .SetTextColor(_theme.CardTextColor.GetWofThemeColor(ThemeService.Instance.ViewsForegroundColor)
                    .ToAndroidColor());
            holder.ItemView.FindViewById<TextView>(2131299095)
                .SetTextColor(_theme.CardTextColor.GetWofThemeColor(ThemeService.Instance.ViewsForegroundColor)
                    .ToAndroidColor());
        }

        /// <summary>
        /// Styles the podium row with the same card and text treatment as BindThemeWof, on this
        /// layout's own view ids. Three further views each get a circle drawable in the podium row
        /// back color.
        /// </summary>
        private void BindThemeWofBadges(RecyclerView.ViewHolder holder)
        {
            holder.ItemView.FindViewById<CardView>(2131299073).SetCardBackgroundColor((int)_theme
                .CardBackColor.GetWofThemeColor(ThemeService.Instance.ViewsBackgroundColor)
                .ToAndroidColor()
                .AdjustAlpha(0.5f));
            holder.ItemView.FindViewById<TextView>(2131299079)
                .SetTextColor(_theme.CardTextColor.GetWofThemeColor(ThemeService.Instance.ViewsForegroundColor)
                    .ToAndroidColor());
            holder.ItemView.FindViewById<TextView>(2131299074)
                .SetTextColor(_theme.CardTextColor.GetWofThemeColor(ThemeService.Instance.ViewsForegroundColor)
                    .ToAndroidColor());
            holder.ItemView.FindViewById<View>(2131299075).Background =
                ThemeHelper.GetCircleDrawable(_theme.PodiumRowBackColor
                    .GetWofThemeColor(ThemeService.Instance.ViewsForegroundColor).ToAndroidColor());
            holder.ItemView.FindViewById<View>(2131299077).Background =
                ThemeHelper.GetCircleDrawable(_theme.PodiumRowBackColor
                    .GetWofThemeColor(ThemeService.Instance.ViewsForegroundColor).ToAndroidColor());
            holder.ItemView.FindViewById<View>(2131299078).Background =
                ThemeHelper.GetCircleDrawable(_theme.PodiumRowBackColor
                    .GetWofThemeColor(ThemeService.Instance.ViewsForegroundColor).ToAndroidColor());
        }

        /// <summary>
        /// Styles one ranking row. ThemeHelper derives the border, name, label and rank colors from
        /// the theme and from whether the row belongs to the current user of EltariaApp.
        /// </summary>
        private void BindThemeWofUsers(RecyclerView.ViewHolder holder)
        {
            // The cast relies on the base adapter creating MvvmCross view holders, which expose
            // the bound row's DataContext.
            var staticHolder = (IMvxRecyclerViewHolder)holder;
            var viewModel = staticHolder.DataContext as WallOfFameDetailUserViewModel;
            // The null-conditional chain keeps a missing profile or user from throwing; in that
            // case the right side becomes null and the row id is compared against null.
            var isCurrentUser = viewModel.Id == EltariaApp.Instance.CurrentUserProfile?.User?.Id;

            var borderColor = ThemeHelper.GetWofPodiumBorderColor(_theme, isCurrentUser);
            var itemName =
                ThemeHelper.GetWofPodiumNameColor(_theme,
                    isCurrentUser);
            var itemRanking =
                ThemeHelper.GetWofPodiumRankColor(_theme,
                    isCurrentUser);

            holder.ItemView.FindViewById<TextView>(2131299091)
                .SetTextColor(itemName);
            var label = ThemeHelper.GetWofPodiumLabelColor(_theme, isCurrentUser);
            holder.ItemView.FindViewById<TextView>(2131299089).SetTextColor(label);

            holder.ItemView.FindViewById<TextView>(2131299092).SetTextColor(itemRanking);

            // The border color is not set directly; it reaches the row's background view through
            // FormatWofPodiumBackground.
            ThemeHelper.FormatWofPodiumBackground(holder.ItemView.FindViewById<View>(2131299087),
                borderColor);
        }

        /// <summary>
        /// Separator rows are styled like the ranking row of another user: the flag is fixed to
        /// false, and only the name color and the background are set.
        /// </summary>
        private void BindThemeWofUsersSeparator(RecyclerView.ViewHolder holder)
        {
            var borderColor = ThemeHelper.GetWofPodiumBorderColor(_theme, false);
            var itemName =
                ThemeHelper.GetWofPodiumNameColor(_theme,
                    false);

            holder.ItemView.FindViewById<TextView>(2131299091).SetTextColor(itemName);
            ThemeHelper.FormatWofPodiumBackground(holder.ItemView.FindViewById<View>(2131299087),
                borderColor);
        }
    }
}
