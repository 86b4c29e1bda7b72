/*
 * Android screen for one step of a share flow. It gives its base class the layout id and the menu
 * entry to highlight, and sets the action bar title from the view model's target network. Once the
 * view exists, it applies theme fonts, sizes and colors to the screen's text, cards and icon. It
 * watches the view model's PropertyChanged from OnViewModelSet until OnDestroy to switch the up
 * indicator to the menu icon on the first step. Back presses are passed to the view model.
 */
using System.ComponentModel;

using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments;

using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Share.GeneralCase;

using MvvmCross.Platforms.Android.Presenters.Attributes;
using AndroidX.AppCompat.App;

using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using AndroidX.CardView.Widget;
using Android.Content;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.GeneralCase
{
    /// <summary>
    /// MvvmCross shows this fragment in content_frame of the RootViewModel host and adds it to the
    /// back stack. The four animations are enter, exit, pop-enter and pop-exit, in that order.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, Resource.Animation.mvx_nav_enter_animation, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_in, Resource.Animation.mvx_nav_pop_exit_animation)]
    public class ShareChoosePayoFragment : OldFragmentBase<ShareChoosePayoViewModel>
    {
        protected override int FragmentId => Resource.Layout.share_choose_payo;

        /// <summary>
        /// The Home entry is highlighted, and its view id is looked up from the resource name
        /// string rather than taken from the id constant.
        /// </summary>
        protected override int SelectedMenuEntryId => nameof(Resource.Id.MenuEntryHome).GetMenuEntryViewId();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            return view;
        }

        /// <summary>
        /// The target network value is turned into its string name with the first letter
        /// upper-cased, so a name starting in lowercase shows capitalized in the title.
        /// </summary>
        protected override void SetSupportActionBarTitle() => ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.TargetNetwork.ToString().ToFirstLetterUpperCase());

        public override void OnStart()
        {
            base.OnStart();

            // The property-changed handler only reacts to changes, so this check covers a view
            // model that is already on its first step when the fragment starts.
            if (ViewModel.IsFirstStep)
            {
                ((AppCompatActivity)Activity).SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_menu);
            }
        }

        /// <summary>
        /// The bool from CancelScheduledShare is returned as is, so the view model decides whether
        /// the back press counts as handled.
        /// </summary>
        public override bool OnBackPressed() => ViewModel.CancelScheduledShare();

        public override void OnViewModelSet()
        {
            // This subscription is paired with the removal in OnDestroy. Without that removal, the
            // view model would keep calling into a destroyed fragment.
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;

            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;

            base.OnDestroy();
        }

        private void ViewModelPropertyChangedImpl(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only a change of IsFirstStep to true is acted on. A change to false leaves whatever
            // indicator is already set.
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.IsFirstStep) && ViewModel.IsFirstStep)
            {
                ((AppCompatActivity)Activity).SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_menu);
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // InitLayout looks up children through the fragment's View, so it is skipped when no
            // view was created.
            if (view is null)
            {
                return;
            }

            InitLayout();
        }

        /// <summary>
        /// Each id must exist in the layout given by FragmentId, since every lookup result is used
        /// directly.
        /// </summary>
        private void InitLayout()
        {
            // jobConfiguration_Title
            TextView textViewJobConfigurationTitle = View.FindViewById<TextView>(Resource.Id.jobConfiguration_Title);
            // Titles use size 17, while the content texts below use 15.
            ThemeHelper.FormatViewTitle(textViewJobConfigurationTitle, 17);

            // sourceDescription_Content
            TextView textViewSourceDescriptionContent = View.FindViewById<TextView>(Resource.Id.sourceDescription_Content);
            ThemeHelper.FormatViewText(textViewSourceDescriptionContent, TypefaceStyle.Bold, 15);

            // jobInfo_Content
            TextView textViewJobInfoContent = View.FindViewById<TextView>(Resource.Id.jobInfo_Content);
            ThemeHelper.FormatViewText(textViewJobInfoContent, TypefaceStyle.Bold, 15);

            // mediaItem_LinearLayout
            LinearLayout linearLayoutMediaItem = View.FindViewById<LinearLayout>(Resource.Id.mediaItem_LinearLayout);
            // The media item row and both cards share the theme's wall background color, so they
            // match the themed screen.
            linearLayoutMediaItem.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());

            // mediaType_Icon
            ImageView imageViewMediaTypeIcon = View.FindViewById<ImageView>(Resource.Id.mediaType_Icon);
            // The color filter tints the media type icon with the theme's button color.
            imageViewMediaTypeIcon.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            // mediaTitle_Content
            TextView textViewMediaTitleContent = View.FindViewById<TextView>(Resource.Id.mediaTitle_Content);
            ThemeHelper.FormatViewText(textViewMediaTitleContent, TypefaceStyle.Normal, 15);

            // mediaDescription_Content
            TextView textViewMediaDescriptionContent = View.FindViewById<TextView>(Resource.Id.mediaDescription_Content);
            ThemeHelper.FormatViewText(textViewMediaDescriptionContent, TypefaceStyle.Italic, 15);

            // datetime_CardView
            CardView cardViewDatetime = View.FindViewById<CardView>(Resource.Id.datetime_CardView);
            cardViewDatetime.SetCardBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());

            // datetime_Title
            TextView textViewDatetimeTitle = View.FindViewById<TextView>(Resource.Id.datetime_Title);
            ThemeHelper.FormatViewText(textViewDatetimeTitle, TypefaceStyle.Normal, 15);

            // datetime_Content
            TextView textViewDatetimeContent = View.FindViewById<TextView>(Resource.Id.datetime_Content);
            // The date-time content uses its own formatter instead of the fixed style and size
            // given to the plain texts.
            ThemeHelper.FormatViewTextDateTime(textViewDatetimeContent);

            // network_Content
            TextView textViewNetworkContent = View.FindViewById<TextView>(Resource.Id.network_Content);
            ThemeHelper.FormatViewText(textViewNetworkContent, TypefaceStyle.Normal, 15);

            // target_CardView
            CardView cardViewTarget = View.FindViewById<CardView>(Resource.Id.target_CardView);
            cardViewTarget.SetCardBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());

            // target_Title
            TextView textViewTargetTitle = View.FindViewById<TextView>(Resource.Id.target_Title);
            ThemeHelper.FormatViewText(textViewTargetTitle, TypefaceStyle.Normal, 15);

            // target_Content
            TextView textViewTargetContent = View.FindViewById<TextView>(Resource.Id.target_Content);
            // The target content uses the same date-time formatter as datetime_Content, not the
            // plain text style used for target_Title.
            ThemeHelper.FormatViewTextDateTime(textViewTargetContent);
        }
    }
}
