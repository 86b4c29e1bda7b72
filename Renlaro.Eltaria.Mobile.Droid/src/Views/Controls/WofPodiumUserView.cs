/*
 * Shows one user on a wall-of-fame podium: name, label and rank text, a tinted circular border,
 * and a profile image sized by podium position. The constructor inflates the bound layout, and
 * InitView formats the texts and border from ThemeService. SetTheme can later recolor them from a
 * podium theme. The view model setter and the attach and detach overrides keep the model in
 * _cachedDataContext while detached, and each model bound while attached resizes the image for its
 * position.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.DataObject.WallOfFame.Theme;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Lib;
using Eltaria.Mobile.Core.ViewModels.Badges;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    /// <summary>
    /// Fixes the Java class name that layouts use to refer to this view.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.WofPodiumUserView")]
    public class WofPodiumUserView : ConstraintLayout, IMvxBindingContextOwner
    {
        private WallOfFameDetailUserViewModel _cachedDataContext;
        private bool _isAttachedToWindow;
        public WofPodiumUserView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (!(context is IMvxLayoutInflaterHolder))
                throw new Exception("The owning Context for a LikeButton must implement LayoutInflater");

            this.AndroidBindingContext = new MvxAndroidBindingContext(context, context as IMvxLayoutInflaterHolder);

            this.Content = this.AndroidBindingContext.BindingInflate(Resource.Layout.view_wof_podium_user, this);
            this.InitView();
        }

        /// <summary>
        /// Runtime constructor for wrapping an existing Java object; it skips inflation and
        /// InitView, so the text fields and AndroidBindingContext stay unset.
        /// </summary>
        protected WofPodiumUserView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }
        protected View Content { get; set; }

        [MvxSetToNullAfterBinding]
        public WallOfFameDetailUserViewModel ViewModel
        {
            get => this.AndroidBindingContext.DataContext as WallOfFameDetailUserViewModel;
            set
            {
                if(this._isAttachedToWindow)
                {
                    this.AndroidBindingContext.DataContext = value;

                    // The model is read back from the binding context, so a null assignment, as
                    // made on detach, skips resizing.
                    if(this.ViewModel != null)
                    {
                        this.SetUserImageSize(this.ViewModel.Position);
                    }
                }
                else
                {
                    this._cachedDataContext = value;
                    if (this.AndroidBindingContext.DataContext != null)
                    {
                        this.AndroidBindingContext.DataContext = null;
                    }
                }
            }
        }

        public IMvxBindingContext BindingContext
        {
            get => this.AndroidBindingContext;
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ClearAllBindings();
                this._cachedDataContext = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            this._isAttachedToWindow = true;
            if (this._cachedDataContext != null && this.ViewModel == null)
            {
                this.ViewModel = this._cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // Read and cleared while _isAttachedToWindow is still true, so the setter empties the
            // binding context rather than caching null.
            this._cachedDataContext = this.ViewModel;
            this.ViewModel = null;
            base.OnDetachedFromWindow();
            this._isAttachedToWindow = false;
        }
        /// <summary>
        /// Text views found by InitView and recolored by SetTheme; they stay null if Content was
        /// not inflated.
        /// </summary>
        private TextView _name;
        private TextView _label;
        private TextView _rank;
        private void InitView()
        {
            if(this.Content != null)
            {
                this._name = this.FindViewById<TextView>(Resource.Id.wofUserPodiumName);
                ThemeHelper.FormatViewTitle(this._name, 14);
                this._label = this.FindViewById<TextView>(Resource.Id.wofUserPodiumLabel);
                ThemeHelper.FormatViewText(this._label, TypefaceStyle.Normal, 13);
                this._rank = this.FindViewById<TextView>(Resource.Id.wofUserPodiumRank);
                ThemeHelper.FormatViewText(this._rank, TypefaceStyle.Normal, 14);
                this._rank.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

                this.InitBorder(ThemeService.Instance.ViewLightGrayColor.ToAndroidColor());

                // When called from the constructor, the new binding context has no data context
                // yet, so this branch finds no model; the ViewModel setter sizes the image later.
                if(this.ViewModel != null)
                {
                    this.SetUserImageSize(this.ViewModel.Position);
                }
            }
        }

        /// <summary>
        /// Position 1 keeps the image size the layout defines. Other positions get a square size
        /// scaled by screen density: 70 for second, 60 for third, 80 for any other value. Example:
        /// at density 2.0, position 2 gives 2.0 × 70 = 140 pixels wide and high.
        /// </summary>
        private void SetUserImageSize(int position)
        {
            if (position == 1)
            {
            }
            else
            {
                float scale = this.Context.Resources.DisplayMetrics.Density;

                float width = scale * 80;
                if (position == 2)
                {
                    width = scale * 70;
                }
                else if (position == 3)
                {
                    width = scale * 60;
                }

                var param = this.FindViewById<CircleImageView>(Resource.Id.wofUserPodiumImage).LayoutParameters;

                param.Width = (int)width;
                param.Height = (int)width;

                // Reassigning LayoutParameters makes the view apply the new size, which changing
                // the fields alone does not request.
                this.FindViewById<CircleImageView>(Resource.Id.wofUserPodiumImage).LayoutParameters = param;
            }
        }

        private void InitBorder(Android.Graphics.Color color)
        {
            var container = this.Context.GetDrawable(Resource.Drawable.wall_of_fame_podium_circle);
            container.SetTint(color);
            FindViewById<View>(Resource.Id.wofUserPodiumShadow).Background = container;
        }

        public void SetTheme(WofThemeVarsSdo theme, bool isCurrentUser)
        {
            // A null theme leaves the colors set by InitView in place.
            if (theme == null) return;

            // ThemeHelper picks each color from the theme, and isCurrentUser is passed to every
            // pick.
            var borderColor = ThemeHelper.GetWofPodiumBorderColor(theme, isCurrentUser);
            var nameColor = ThemeHelper.GetWofPodiumNameColor(theme, isCurrentUser);
            var rankColor = ThemeHelper.GetWofPodiumRankColor(theme, isCurrentUser);
            var labelColor = ThemeHelper.GetWofPodiumLabelColor(theme, isCurrentUser);

            this._name.SetTextColor(nameColor);
            this._label.SetTextColor(labelColor);
            this._rank.SetTextColor(rankColor);

            ThemeHelper.FormatWofPodiumBackground(FindViewById<View>(Resource.Id.wofUserPodiumBackground), borderColor);
        }
    }
}
