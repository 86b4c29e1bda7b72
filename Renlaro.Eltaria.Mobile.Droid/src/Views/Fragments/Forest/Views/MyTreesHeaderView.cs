/*
 * Builds a ConstraintLayout header that owns its own MvvmCross binding context and inflates its
 * content on first binding through DelayBind. The ViewModel setter applies the data context only
 * while the view is attached to a window. While detached, it parks the value in a cache and clears
 * the binding context. OnAttachedToWindow restores the cached value, and OnDetachedFromWindow
 * stores it before clearing. InitLayout themes the inflated header with one color per statistic.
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
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;

using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Forest.Views
{
    /// <summary>
    /// Gives the type a fixed Java class name so layout XML can reference it by that name.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.fragments.forest.views.MyTreesHeaderView")]
    public class MyTreesHeaderView : ConstraintLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Holds the view model while the view is off-window; it is filled on detach or on a
        /// detached set, and consumed on attach.
        /// </summary>
        private object _cachedDataContext;
        /// <summary>
        /// Set in OnAttachedToWindow and cleared in OnDetachedFromWindow; it selects which branch
        /// the ViewModel setter takes.
        /// </summary>
        private bool _isAttachedToWindow;
        protected IMvxAndroidBindingContext AndroidBindingContext { get; }
        protected View Content { get; set; }

        [MvxSetToNullAfterBinding]
        public object ViewModel
        {
            get => AndroidBindingContext.DataContext;
            set
            {
                // When attached, the value goes straight into the binding context and both the
                // inflated content and this view are invalidated so they redraw.
                if (_isAttachedToWindow)
                {
                    AndroidBindingContext.DataContext = value;
                    Content?.Invalidate();
                    Invalidate();
                }
                else
                {
                    // When detached, the value is only cached, and any current data context is
                    // cleared so bindings stop updating an off-window view.
                    _cachedDataContext = value;
                    if (AndroidBindingContext.DataContext != null)
                    {
                        AndroidBindingContext.DataContext = null;
                    }
                }
            }
        }

        /// <summary>
        /// Exposes the context created in the constructor; assigning a different one throws.
        /// </summary>
        public IMvxBindingContext BindingContext
        {
            get => AndroidBindingContext;
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        /// <summary>
        /// If the context is not an inflater holder, the constructor unwraps it one level through
        /// ContextWrapper. When the base context also is not a holder, the cast below throws
        /// InvalidCastException.
        /// </summary>
        public MyTreesHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (!(context is IMvxLayoutInflaterHolder))
            {
                if (context is ContextWrapper wrapper)
                {
                    context = wrapper.BaseContext;
                }
                else
                {
                    throw new Exception("The owning Context for a MyTreesHeaderView must implement LayoutInflater");
                }
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder) context);
            // Inflation is deferred to DelayBind. The Content null check ensures the header layout
            // is inflated and styled only once, even if the action runs again.
            this.DelayBind(() =>
            {
                if (ViewModel != null)
                {
                    var brokenBecauseNotReferenced = ViewModel.ToString();
                }

                if (Content == null)
                {
                    // Inflates into this view as parent; InitLayout must follow because it reads
                    // from Content.
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.header_my_trees_fragment, this);
                    InitLayout();
                }
            });
        }

        /// <summary>
        /// Runtime constructor that wraps an existing Java instance; it leaves
        /// AndroidBindingContext unset and does not inflate content.
        /// </summary>
        protected MyTreesHeaderView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #region Dispose

        /// <summary>
        /// Bindings and the cached view model are released only on managed disposal, before the
        /// base teardown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ClearAllBindings();
                _cachedDataContext = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // The flag is set before restoring, so the setter takes the attached branch and binds
            // the cached value. The restore happens only when a value is cached and none is bound.
            _isAttachedToWindow = true;
            if (_cachedDataContext != null && ViewModel == null)
            {
                ViewModel = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // The order matters. The view model is cached, then set to null while the flag is
            // still true, so the setter clears the binding context directly. Clearing the flag
            // first would send null to the detached branch and overwrite the cache.
            _cachedDataContext = ViewModel;
            ViewModel = null;
            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }

        #endregion

        /// <summary>
        /// Each statistic pairs a tinted icon with a bold value text in the same color and a
        /// 13-size label. Trees planted use ForestThreesColor, CO2 uses ForestCo2Color, and species
        /// use ForestSpeciesColor.
        /// </summary>
        private void InitLayout()
        {
            Content.FindViewById<View>(Resource.Id.headerView)
                .SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            
            // Header
            ThemeHelper.FormatViewTitle(Content.FindViewById<TextView>(Resource.Id.headerTitle));
            Content.FindViewById<ImageView>(Resource.Id.headerValueTreesPlantedImageView)
                .SetColorFilter(ThemeService.Instance.ForestThreesColor.ToAndroidColor());
            TextView nbTreesPlantedTextView = Content.FindViewById<TextView>(Resource.Id.headerValueNbTreesPlanted);
            ThemeHelper.FormatViewText(nbTreesPlantedTextView, TypefaceStyle.Bold);
            nbTreesPlantedTextView.SetTextColor(ThemeService.Instance.ForestThreesColor.ToAndroidColor());
            ThemeHelper.FormatViewText(Content.FindViewById<TextView>(Resource.Id.headerLabelNbTreesPlanted), TypefaceStyle.Normal, 13);
            
            Content.FindViewById<ImageView>(Resource.Id.headerValueCo2IncorporatedImageView)
                .SetColorFilter(ThemeService.Instance.ForestCo2Color.ToAndroidColor());
            TextView treesPlantedTextView = Content.FindViewById<TextView>(Resource.Id.headerValueCo2Incorporated);
            ThemeHelper.FormatViewText(treesPlantedTextView, TypefaceStyle.Bold);
            treesPlantedTextView.SetTextColor(ThemeService.Instance.ForestCo2Color.ToAndroidColor());
            ThemeHelper.FormatViewText(Content.FindViewById<TextView>(Resource.Id.headerLabelCo2Incorporated), TypefaceStyle.Normal, 13);
            
            Content.FindViewById<ImageView>(Resource.Id.headerValueNbSpeciesImageView)
                .SetColorFilter(ThemeService.Instance.ForestSpeciesColor.ToAndroidColor());
            TextView headerValueNbSpeciesTextview =
                Content.FindViewById<TextView>(Resource.Id.headerValueNbSpeciesTextview);
            ThemeHelper.FormatViewText(headerValueNbSpeciesTextview, TypefaceStyle.Bold);
            headerValueNbSpeciesTextview.SetTextColor(ThemeService.Instance.ForestSpeciesColor.ToAndroidColor());
            ThemeHelper.FormatViewText(Content.FindViewById<TextView>(Resource.Id.headerLabelNbSpeciesTextview), TypefaceStyle.Normal, 13);
        }
    }
}
