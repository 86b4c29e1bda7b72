/*
 * Builds a themed share screen for a view model and keeps the action bar in step with that view
 * model. After the base class inflates the layout, the fragment logs the view, and once the view
 * exists it styles the text views, tints an image and colours two cards from the theme service.
 * The action bar title comes from the view model's target network. The up indicator is swapped
 * when the view model reports its first step, both at start and whenever that flag later turns
 * true. The change handler is attached in OnViewModelSet and removed in OnDestroy, and back
 * presses go to the view model.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.CardView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using Eltaria.Mobile.Common.Constants;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.Services.User;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Share.Twitter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.Twitter
{
    /// <summary>
    /// Shown inside nav_host_fragment under RootViewModel, using the default navigation enter, exit
    /// and pop animations.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.nav_host_fragment, true, Resource.Animation.nav_default_enter_anim, Resource.Animation.nav_default_exit_anim, Resource.Animation.nav_default_pop_enter_anim, Resource.Animation.nav_default_pop_exit_anim)]
    [global::Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.share.twitter.ShareTwitterChoosePayoFragment")]
    public class ShareTwitterChoosePayoFragment : OldFragmentBase<ShareTwitterChoosePayoViewModel>
    {
        protected override int FragmentId => Resource.Layout.ShareTwitterChoosePayoFragment;
        /// <summary>
        /// The menu entry id is looked up from the name string of the home entry via
        /// GetMenuEntryViewId, not taken from the resource id directly.
        /// </summary>
        protected override int SelectedMenuEntryId => nameof(Resource.Id.MenuEntryHome).GetMenuEntryViewId();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var result = base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            return result;
        }

        /// <summary>
        /// The cast assumes the host is a RootActivity, and any other host throws
        /// InvalidCastException. The network's ToString is passed through ToFirstLetterUpperCase
        /// before it is shown.
        /// </summary>
        protected override void SetSupportActionBarTitle()
            => ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.TargetNetwork.ToString().ToFirstLetterUpperCase());

        public override void OnStart()
        {
            base.OnStart();

            // When the view model is not on its first step, the indicator is left as the base set
            // it.
            if (ViewModel.IsFirstStep)
            {
                ((MvxActivity)Activity).SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.rounded_button_ripple);
            }
        }

        public override bool OnBackPressed()
        {
            // The view model's result decides whether the back press counts as handled, and the
            // fragment adds no navigation of its own.
            return ViewModel.CancelScheduledShare();
        }

        public override void OnViewModelSet()
        {
            // The handler is subscribed before the base call, so changes raised while the base
            // sets up are caught too.
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;

            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            // Detaching here ends the subscription made in OnViewModelSet, so the view model stops
            // calling into a destroyed fragment.
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;

            base.OnDestroy();
        }

        private void ViewModelPropertyChangedImpl(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only a change to true is acted on. When IsFirstStep turns false, the indicator set
            // earlier stays in place.
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.IsFirstStep) && ViewModel.IsFirstStep)
            {
                ((MvxActivity)Activity).SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.rounded_button_ripple);
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // With no view there is nothing to style, so setup stops.
            if (view == null)
            {
                return;
            }

            InitLayout();
        }

        private void InitLayout()
        {
            // The lookups use the fragment's View property. A missing id returns null and the
            // chained call then throws.
            View.FindViewById<TextView>(Resource.Id.shareTwitterChoosePayoFragmentTextViewHandleTitle).FormatViewTitle();
            View.FindViewById<TextView>(Resource.Id.shareTwitterChoosePayoFragmentTextViewHandleSubtitle).FormatViewText(TypefaceStyle.Bold);
            View.FindViewById<ImageView>(Resource.Id.shareTwitterChoosePayoFragmentImageViewHandle).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            View.FindViewById<TextView>(Resource.Id.shareTwitterChoosePayoFragmentTextViewTagsTitle).FormatViewText(TypefaceStyle.Normal);

            View.FindViewById<TextView>(Resource.Id.shareTwitterChoosePayoFragmentTextViewPayoSubtitle).FormatViewText(TypefaceStyle.Italic);

            // Both cards share WallBackgroundColor, while the handle image takes ButtonsColor.
            View.FindViewById<CardView>(Resource.Id.shareTwitterChoosePayoFragmentCardViewScheduled).SetCardBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());
            View.FindViewById<TextView>(Resource.Id.shareTwitterChoosePayoFragmentTextViewScheduled).FormatViewText();
            // Date fields use FormatViewTextDateTime instead of the plain text formatting used on
            // their labels.
            View.FindViewById<TextView>(Resource.Id.shareTwitterChoosePayoFragmentTextViewScheduledDate).FormatViewTextDateTime();

            View.FindViewById<TextView>(Resource.Id.shareTwitterChoosePayoFragmentTextViewAdvertiseTitle).FormatViewText(TypefaceStyle.Normal);

            View.FindViewById<CardView>(Resource.Id.shareTwitterChoosePayoFragmentCardViewAdvertiseConnection).SetCardBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());
            View.FindViewById<TextView>(Resource.Id.shareTwitterChoosePayoFragmentTextViewAdvertiseConnectionRef).FormatViewText();
            View.FindViewById<TextView>(Resource.Id.shareTwitterChoosePayoFragmentTextViewAdvertiseConnectionDate).FormatViewTextDateTime();
        }
    }
}
