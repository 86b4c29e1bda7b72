/*
 * Hosts a bound media block whose layout is inflated through MvvmCross rather than directly in the
 * constructor. The view model setter and the attach and detach overrides share _cachedDataContext
 * and _isAttachedToWindow. A model set while detached waits in the cache and is applied once the
 * view is attached. A model set while attached goes straight into the binding context and the view
 * is redrawn.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.PostDetail
{
    public class MediaBlock : FrameLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Holds a model received while detached, typed as object, until OnAttachedToWindow casts
        /// it back and applies it.
        /// </summary>
        private object _cachedDataContext;
        private bool _isAttachedToWindow;

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        protected View Content { get; set; }

        public IMvxBindingContext BindingContext
        {
            get => this.AndroidBindingContext;
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        [MvxSetToNullAfterBinding]
        public PostDetailBlockViewModel ViewModel
        {
            get => this.AndroidBindingContext.DataContext as PostDetailBlockViewModel;
            set
            {
                // A null value is ignored, so the null assigned on detach leaves the binding
                // context as it is.
                if (value != null)
                {
                    if (this._isAttachedToWindow)
                    {
                        this.AndroidBindingContext.DataContext = value;
                        this.Content?.Invalidate();
                        this.Invalidate();
                    }
                    else
                    {
                        // If a model arrives before attachment, it waits here and the binding
                        // context is emptied, so bindings have no source while the view is off
                        // screen.
                        this._cachedDataContext = value;
                        if (this.AndroidBindingContext.DataContext != null)
                        {
                            this.AndroidBindingContext.DataContext = null;
                        }
                    }
                }
            }
        }

        public MediaBlock(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Checked first because the binding context below needs the context as its layout
            // inflater holder.
            if (!(context is IMvxLayoutInflaterHolder))
                throw new Exception("The owning Context for a PostDetail TitleBlock must implement LayoutInflater");

            this.AndroidBindingContext = new MvxAndroidBindingContext(context, context as IMvxLayoutInflaterHolder);

            // DelayBind holds the inflation back until the binding context gets a data context.
            // The Content check keeps the layout to a single inflation if the action runs again.
            this.DelayBind(() =>
            {
                if (this.Content == null)
                {
                    this.Content = this.AndroidBindingContext.BindingInflate(Resource.Layout.post_detail_block_media, this);

                    this.Initialize();
                }
            });
        }

        private void Initialize()
        {
            if (this.Content != null)
            {
            }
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
                this.ViewModel = this._cachedDataContext as PostDetailBlockViewModel;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // The current model is stashed before the clear so that a later reattach can restore
            // it.
            this._cachedDataContext = this.ViewModel;
            this.ViewModel = null;
            base.OnDetachedFromWindow();
            this._isAttachedToWindow = false;
        }
    }
}
