/*
 * Drives a translate or see-original button for a post from a PostDetailV2ViewModel, inflating its
 * layout through an MvvmCross binding context. The ViewModel setter attaches the view model, and
 * subscribes to PropertyChanged, only while the view is attached to a window. Otherwise it caches
 * the value and clears the DataContext, and OnAttachedToWindow and OnDetachedFromWindow restore
 * and cache it. InitValues supplies the view model and the original language and draws the initial
 * state. Later property changes update the label, the visibility and a blink animation, and taps
 * run one of two commands unless a translation is loading.
 */
using System;
using System.ComponentModel;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Base;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.ViewModels;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using Renlaro.Eltaria.Mobile.Droid.Views.Animations;
using Eltaria.Mobile.Core.ModelView;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall
{
    public class TranslateBlock : RelativeLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Holds the view model while the view is detached, so it can be restored on reattach.
        /// </summary>
        PostDetailV2ViewModel _cachedDataContext;
        /// <summary>
        /// Gates the ViewModel setter between binding and caching.
        /// </summary>
        bool _isAttachedToWindow;
        private TextView _translateText;
        private ConstraintLayout _translateLayout;
        /// <summary>
        /// Comes from InitValues and is appended to the see-original label.
        /// </summary>
        private string _originalLanguage;

        public TranslateBlock(Context context) : this(context, null)
        {
        }

        public TranslateBlock(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The context must implement IMvxLayoutInflaterHolder, or construction throws.
            if (!(context is IMvxLayoutInflaterHolder)) throw new Exception("The owning Context for a LikeButton must implement LayoutInflater");
            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);

            // BindingInflate attaches the layout to this view and returns its root, which
            // Initialize searches.
            Content = AndroidBindingContext.BindingInflate(Resource.Layout.view_translate, this);
            Initialize();
        }

        protected TranslateBlock(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            // The handle-based constructor does not create AndroidBindingContext or Content, so
            // it does not Initialize.
        }

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        protected View Content { get; set; }

        [MvxSetToNullAfterBinding]
        public PostDetailV2ViewModel ViewModel
        {
            // Reads the binding DataContext, so it returns null while the view is detached even if
            // a view model is cached.
            get => (AndroidBindingContext as IMvxBindingContext).DataContext as PostDetailV2ViewModel;

            set
            {
                // While attached, the old view model is unsubscribed before the new one is set and
                // subscribed; swapping A for B leaves only B's handler.
                if (_isAttachedToWindow)
                {
                    if (ViewModel != null) ViewModel.PropertyChanged -= OnPropertyChanged;
                    ((IMvxBindingContext)AndroidBindingContext).DataContext = value;
                    if (value != null) ViewModel.PropertyChanged += OnPropertyChanged;
                }
                else
                {
                    // While detached, the value is only cached and the DataContext is cleared, so
                    // the getter returns null until reattach.
                    _cachedDataContext = value;
                    if (((IMvxBindingContext)AndroidBindingContext).DataContext != null)
                    {
                        ((IMvxBindingContext)AndroidBindingContext).DataContext = null;
                    }
                }
            }
        }

        public IMvxBindingContext BindingContext
        {
            get => AndroidBindingContext;

            // Assigning a binding context always throws.
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Bindings are cleared before the cached view model and child references are
                // dropped.
                this.ClearAllBindings();
                _cachedDataContext = null;
                _translateText = null;
                _translateLayout = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;
            // Restores the cache only when nothing was bound while detached.
            if (_cachedDataContext != null && ViewModel == null)
            {
                ViewModel = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // The view model is cached and then cleared while _isAttachedToWindow is still true,
            // so the setter takes the attached path and unsubscribes PropertyChanged.
            _cachedDataContext = ViewModel;
            ViewModel = null;
            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }

        private void Initialize()
        {
            // Gives the block a unique generated id.
            Id = Android.Views.View.GenerateViewId();

            var translateIcon = Content.FindViewById<ImageView>(Resource.Id.translateIcon);
            _translateText = Content.FindViewById<TextView>(Resource.Id.translateText);
            _translateLayout = Content.FindViewById<ConstraintLayout>(Resource.Id.translateLayout);

            _translateLayout.Click -= OnClickTranslateAsync;
            _translateLayout.Click += OnClickTranslateAsync;

            translateIcon.SetColorFilter(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());

            _translateText.FormatViewText();
            _translateText.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            _translateLayout.FormatSocialActionButtonRoundedBackground(ThemeService.Instance.ButtonsColor.ToAndroidColor(), ThemeService.Instance.ButtonsTextColor.ToAndroidColor(), true);

            var shareIcon = FindViewById<ImageView>(Resource.Id.shareIcon);
            shareIcon.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            var hideIcon = FindViewById<ImageView>(Resource.Id.hideIcon);
            hideIcon.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            var detailLabel = FindViewById<TextView>(Resource.Id.textLabel);
            detailLabel.FormatViewText();
        }

        /// <summary>
        /// Taps are ignored while a translation is loading; otherwise ShouldShowSeeOriginalButton
        /// chooses between reverting to the original and translating.
        /// </summary>
        private async void OnClickTranslateAsync(object sender, EventArgs e)
        {
            if (!ViewModel.IsTranslationLoading)
            {
                if (ViewModel.ShouldShowSeeOriginalButton)
                {
                    await ViewModel.SeeOriginalPostCommand.ExecuteAsync();
                }
                else
                {
                    await ViewModel.TranslatePostCommand.ExecuteAsync();
                }
            }

        }

        /// <summary>
        /// The view model is assigned first, cached if the view is detached, and the language is
        /// stored before UpdateButtons, which uses it in the label.
        /// </summary>
        public void InitValues(PostDetailTranslationBlockViewModel vm)
        {
            ViewModel = vm.PostDetail;
            _originalLanguage = vm.OriginalLanguage;

            // Reads vm.PostDetail directly, because the ViewModel getter returns null while the
            // view is detached.
            UpdateButtons(vm.PostDetail.ShouldShowTranslateButton, vm.PostDetail.ShouldShowTranslateImage);
            if (vm.PostDetail.IsTranslationLoading)
            {
                StartTranslateAnimation();
            }
            else
            {
                StopTranslateAnimation();
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to any of the three display flags redraws the button, even though
            // ShouldShowSeeOriginalButton is not passed along.
            if ((e.PropertyName == nameof(ViewModel.ShouldShowTranslateButton)) || (e.PropertyName == nameof(ViewModel.ShouldShowSeeOriginalButton)) || (e.PropertyName == nameof(ViewModel.ShouldShowTranslateImage)))
            {
                UpdateButtons(ViewModel.ShouldShowTranslateButton, ViewModel.ShouldShowTranslateImage);
            }

            if (e.PropertyName == nameof(ViewModel.IsTranslationLoading))
            {
                if (ViewModel.IsTranslationLoading)
                {
                    StartTranslateAnimation();
                }
                else
                {
                    StopTranslateAnimation();
                }
            }
        }

        /// <summary>
        /// Without the translate image the whole button is hidden. Otherwise it shows either the
        /// translate label or the see-original label followed by the language, for example "(es)".
        /// </summary>
        private void UpdateButtons(bool showTranslateButton, bool showTranslateImage)
        {
            if (showTranslateImage)
            {
                _translateLayout.Visibility = ViewStates.Visible;
                if (showTranslateButton)
                {
                    _translateText.Text = global::Eltaria.Mobile.EmbeddedResources.PostDetail.TxtTranslateButtonLabel;
                }
                else
                {
                    _translateText.Text = $"{(global::Eltaria.Mobile.EmbeddedResources.PostDetail.TxtSeeOriginalButtonLabel)} ({_originalLanguage})";
                }
            }
            else
            {
                _translateLayout.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The button blinks while a translation is loading and stops blinking when loading ends.
        /// </summary>
        private void StartTranslateAnimation()
        {
            _translateLayout.AnimateBlinkView(true);
        }

        private void StopTranslateAnimation()
        {
            _translateLayout.AnimateBlinkView(false);
        }
    }
}
