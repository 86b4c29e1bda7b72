/*
 * A bindable MvvmCross panel that inflates the suggest-categories layout on its first binding and
 * styles it: text formats for the title and the empty message, a theme-tinted icon, and spacing
 * between recommended categories. Its view model reaches the binding context only while the view
 * is in a window. On detaching, the view model is cached and the binding context cleared; on
 * attaching again, it is restored. The attach flag, the cached value and the binding context's
 * data context are the state that the window callbacks and the ViewModel setter keep in step.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.Base;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Ugc
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.ugc.SuggestCategoriesView")]
    public class SuggestCategoriesView : ConstraintLayout, IMvxBindingContextOwner
    {
        private object _cachedDataContext;
        private bool _isAttachedToWindow;

        public SuggestCategoriesView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // The binding context needs a context that holds an MvvmCross layout inflater. A
            // wrapper is unwrapped one level only, and the cast below throws if its base context
            // is not a holder either.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                if (context is ContextWrapper wrapper)
                {
                    context = wrapper.BaseContext;
                }
                else
                {
                    throw new Exception("The owning Context for a SuggestChannelsView must implement LayoutInflater");
                }
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);
            // DelayBind runs this once the binding context has a data context. The Content check
            // means the layout is inflated with bindings, and styled, only once.
            this.DelayBind(() =>
            {
                if (ViewModel != null)
                {
                    var dummy = ViewModel.ToString();
                }

                if (Content == null)
                {
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.suggest_categories_view, this);
                    InitLayout();
                }
            });
        }

        protected SuggestCategoriesView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }


        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        protected View Content { get; set; }

        [MvxSetToNullAfterBinding]
        public object ViewModel
        {
            get { return AndroidBindingContext.DataContext; }
            set
            {
                // While attached, the value goes straight to the binding context and both the
                // content and this view are redrawn. While detached, it is only cached, and any
                // current data context is dropped so no bindings stay live off screen.
                if (_isAttachedToWindow)
                {
                    AndroidBindingContext.DataContext = value;
                    Content?.Invalidate();
                    Invalidate();
                }
                else
                {
                    _cachedDataContext = value;
                    if (AndroidBindingContext.DataContext != null)
                    {
                        AndroidBindingContext.DataContext = null;
                    }
                }
            }
        }

        public IMvxBindingContext BindingContext
        {
            get => AndroidBindingContext;
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        /// <summary>
        /// Clears the bindings and drops the cached view model so neither outlives the view.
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

            _isAttachedToWindow = true;

            // The flag is set first, so the setter sends the restored value straight to the
            // binding context. The restore is skipped if a data context is already present.
            if (_cachedDataContext != null && ViewModel == null)
            {
                ViewModel = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // The view model is cached before it is cleared. The flag is still true here, so
            // assigning null clears the binding context directly instead of only caching null; the
            // flag drops after the base call.
            _cachedDataContext = ViewModel;
            ViewModel = null;
            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }

        private void InitLayout()
        {
            Content.FindViewById<TextView>(Resource.Id.tv_suggest_ugc_category_title).FormatViewTitle(17);

            var ivSuggestUgcCategory = Content.FindViewById<ImageView>(Resource.Id.iv_suggest_ugc_category);
            // SrcIn draws the theme's button color only where the icon is opaque, so the icon
            // keeps its shape in that color.
            ivSuggestUgcCategory.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(),
                PorterDuff.Mode.SrcIn);

            Content.FindViewById<TextView>(Resource.Id.tv_suggest_ugc_category_list_empty_message)
                .FormatViewText(TypefaceStyle.Normal, 15);
            var rvUgcCategoryRecommendedCategory = Content.FindViewById<RecyclerView>(Resource.Id.rv_suggest_ugc_category_recommended_category);
            // Puts a right-side space of 5 after each recommended category item.
            rvUgcCategoryRecommendedCategory.AddItemDecoration(new Helpers.RecyclerViewHelper.RightSpaceItemDecoration(5));
        }
    }
}
