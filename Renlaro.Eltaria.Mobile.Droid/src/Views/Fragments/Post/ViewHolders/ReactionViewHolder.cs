/*
 * A row that holds one reaction icon. The icon's size depends on the view style given at
 * construction. Every tap on the row is handed to the parent click listener, so the parent decides
 * what a click means.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.ViewHolders
{
    public class ReactionViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        private View.IOnClickListener _parentClickListener;
        private ImageView _icon;
        private ViewStyle _viewStyle;

        /// <summary>
        /// The Android runtime uses this constructor to wrap an existing Java object. It sets no
        /// fields.
        /// </summary>
        public ReactionViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public ReactionViewHolder(View itemView, ViewStyle viewStyle, View.IOnClickListener parentClickListener) : base(itemView)
        {
            _parentClickListener = parentClickListener;
            itemView.SetOnClickListener(this);
            _icon = itemView.FindViewById<ImageView>(Resource.Id.icon);
            _viewStyle = viewStyle;
        }

        /// <summary>
        /// Sizes are in dp scaled by display density; for example, 22 at density 2.0 gives 44 px.
        /// Styles other than the four checked here keep the layout's own size.
        /// </summary>
        public void Bind(ReactionViewModel reaction)
        {
            if (_viewStyle == ViewStyle.WallDefault)
            {
                _icon.LayoutParameters.Height = (int)(15 * AndroidService.Instance.DisplayMetrics.Density);
                _icon.LayoutParameters.Width = (int)(15 * AndroidService.Instance.DisplayMetrics.Density);
            }

            if (_viewStyle == ViewStyle.WallV2 || _viewStyle == ViewStyle.PostDetailDefault)
            {
                _icon.LayoutParameters.Height = (int)(22 * AndroidService.Instance.DisplayMetrics.Density);
                _icon.LayoutParameters.Width = (int)(22 * AndroidService.Instance.DisplayMetrics.Density);
            }

            if (_viewStyle == ViewStyle.Comment)
            {
                _icon.LayoutParameters.Height = (int)(20 * AndroidService.Instance.DisplayMetrics.Density);
                _icon.LayoutParameters.Width = (int)(20 * AndroidService.Instance.DisplayMetrics.Density);
            }

            // int.MinValue means the reaction type has no icon. In that case the image resource is
            // not changed.
            var icon = ReactionsHelper.GetReactionIcon(reaction.ReactionType);
            if (icon != int.MinValue)
            {
                _icon.SetImageResource(icon);
            }
        }

        public void OnClick(View v)
        {
            // Forwards the clicked view. The listener passed to the constructor must not be null.
            _parentClickListener.OnClick(v);
        }
    }
}
