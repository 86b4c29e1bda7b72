/*
 * Shows an upload's percentage as text and as a tinted progress bar, inflated through an MvvmCross
 * Android binding context whose data context is an UploadProgressViewModel. The ViewModel setter
 * subscribes to the model's PropertyChanged only while the view is attached to a window. While the
 * view is detached, the setter parks the model in a cache field and clears the data context.
 * OnDetachedFromWindow and OnAttachedToWindow move the model into and out of that cache, so a view
 * that leaves and rejoins the window keeps its model without holding the subscription in between.
 */
using System;
using System.ComponentModel;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using AndroidX.Core.Graphics.Drawable;

using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;

using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.EltariaProgressView")]
    internal class EltariaProgressView : FrameLayout, IMvxBindingContextOwner
    {
        protected View Content { get; set; }

        /// <summary>
        /// Created in the Context/IAttributeSet constructor; it serves both as the BindingContext
        /// and as the store of the current view model.
        /// </summary>
        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        /// <summary>
        /// Holds the model assigned or in use while the view is detached, so that
        /// OnAttachedToWindow can bind it again.
        /// </summary>
        private UploadProgressViewModel _cachedDataContext;
        private bool _isAttachedToWindow;

        protected EltariaProgressView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public EltariaProgressView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // The context doubles as the layout inflater holder that the binding context needs for
            // BindingInflate, so any other kind of context is refused.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                throw new Exception("The owning Context for a LikeButton must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context, null);

            Content = AndroidBindingContext.BindingInflate(Resource.Layout.eltariaprogressview, this);

            InitView();
        }

        public IMvxBindingContext BindingContext
        {
            get => AndroidBindingContext;
            // The binding context is fixed at construction and cannot be replaced.
            set => throw new Exception();
        }

        [MvxSetToNullAfterBinding]
        public UploadProgressViewModel ViewModel
        {
            get => AndroidBindingContext.DataContext as UploadProgressViewModel;
            set
            {
                // When attached, the PropertyChanged subscription moves from the old model to the
                // new one, and the new model's progress is drawn at once rather than at its next
                // change.
                if (this._isAttachedToWindow)
                {
                    if (ViewModel != null)
                    {
                        ViewModel.PropertyChanged -= OnPropertyChanged;
                    }

                    AndroidBindingContext.DataContext = value;

                    if (value != null)
                    {
                        ViewModel.PropertyChanged += OnPropertyChanged;
                        UpdateProgress();
                    }
                }
                else
                {
                    // When detached, the model is kept aside and the data context is left empty,
                    // so no binding or handler works on a view that is not shown.
                    _cachedDataContext = value;
                    if (AndroidBindingContext.DataContext != null)
                    {
                        AndroidBindingContext.DataContext = null;
                    }
                }
            }
        }

        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateProgress();
        }

        private void InitView()
        {
            if (Content != null)
            {
                var titleView = Content.FindViewById<TextView>(Resource.Id.progressTextView);
                ThemeHelper.FormatViewText(titleView, TypefaceStyle.Normal, 15);

                var progressBar = Content.FindViewById<ProgressBar>(Resource.Id.progressBar);
                var drawable = progressBar.ProgressDrawable;
                DrawableCompat.SetTint(drawable, ThemeService.Instance.ProgressBarColor.ToAndroidColor());
            }
        }

        private bool UpdateProgress()
        {
            var progressTextView = Content.FindViewById<TextView>(Resource.Id.progressTextView);
            var progressBar = Content.FindViewById<ProgressBar>(Resource.Id.progressBar);

            // A ProgressPercentage of 42 gives the text "42%" and a bar progress of 42.
            progressTextView.Text = $"{this.ViewModel.ProgressPercentage}%";
            progressBar.Progress = this.ViewModel.ProgressPercentage;

            // True once the upload has completed or been cancelled.
            return (ViewModel.IsCompleted || ViewModel.IsCancelled);
        }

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

            // The cached model is restored only if nothing was bound in the meantime.
            if (_cachedDataContext != null && ViewModel == null)
            {
                ViewModel = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // The view is still flagged as attached here, so setting ViewModel to null runs the
            // attached branch and unsubscribes from the model. Clearing the flag first would
            // overwrite the cache with null and leave the handler subscribed.
            _cachedDataContext = ViewModel;

            ViewModel = null;
            base.OnDetachedFromWindow();

            _isAttachedToWindow = false;
        }
    }
}
