/*
 * Second step of sharing a link, shown in the root activity's content frame. It applies theme
 * styling to the form views, keeps the action bar's send item in step with the view model's
 * CanSend, and submits when that item is tapped. The property-changed handler is attached in
 * OnViewModelSet and again in OnViewCreated, and detached in OnDestroyView. As a result, a view
 * rebuilt for the same view model listens again while a torn-down view does not. The handler,
 * OnStart and the title setter all cast Activity, so the fragment must be hosted by RootActivity.
 */
using System.ComponentModel;
using AndroidX.AppCompat.App;

using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MvvmCross.Binding.Attributes;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Binding.Extensions;

using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;

using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Ugc.Link;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Ugc
{
    /// <summary>
    /// Hosted in RootViewModel's content_frame, like step 1 of the share idea flow.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, int.MinValue, int.MinValue, int.MinValue,
    int.MinValue, int.MinValue, null, false, null, "", MvxPopBackStack.Inclusive, false)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.ugc.ShareLinkStep2Fragment")]
    public class ShareLinkStep2Fragment : FragmentBase<ShareLinkStep2ViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_sharelink_step2;
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        /// <summary>
        /// Subscribed here and in OnViewCreated, and removed in OnDestroyView, which keeps the view model from calling
        /// into a destroyed view.
        /// </summary>
        public override void OnViewModelSet()
        {
            if (ViewModel != null)
            {
                // Removing before adding keeps this instance to one subscription when both
                // OnViewModelSet and OnViewCreated run, so each CanSend change rebuilds the action
                // bar once rather than twice. Removing a handler that was never attached does
                // nothing.
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }
        }

        public override void OnDestroyView()
        {
            if (ViewModel != null)
            {
                // Detached before the base teardown; if the view is later recreated, OnViewCreated
                // attaches the handler again.
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }

            base.OnDestroyView();
        }

        /// <summary>
        /// Updates the send button in the action bar whenever CanSend changes.
        /// </summary>
        void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only CanSend matters here; changes to any other view model property leave the action
            // bar untouched.
            if (e.PropertyName == nameof(ViewModel.CanSend))
            {
                // Rebuilds the whole action bar description, showing the send item when CanSend is
                // true and hiding it when false; the RootActivity cast throws under any other host
                // activity.
                var eltariaActionBar = new EltariaActionBarBuilder().ShowUgcSend(ViewModel.CanSend).Build();
                ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AppLogger.Instance.TrackView(this);
        }

        /// <summary>
        /// Resyncs the action bar on start with the current CanSend, since changes can be missed
        /// while stopped; skipped when no view model is set yet.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            // With no view model yet, the action bar keeps whatever state it already had.
            if (ViewModel != null)
            {
                var eltariaActionBar = new EltariaActionBarBuilder().ShowUgcSend(ViewModel.CanSend).Build();
                ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
            }
        }


        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Reads ViewModel without a null check, so the menu must not be used before the view
            // model is set.
            if (item.ItemId == Resource.Id.menuItem_UgcSend)
            {
                // Runs the submit command only when the send item is tapped.
                ViewModel.SubmitCommand.Execute();
            }

            // Always consumes the selection, even for items other than the send button.
            return true;
        }

        protected override void SetSupportActionBarTitle()
        {
            ((AppCompatActivity)Activity).SupportActionBar.Title = global::Eltaria.Mobile.EmbeddedResources.Ugc.TxtShareLinkTitle;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // With no view there is nothing to style or update, so both the subscription and
            // InitLayout are skipped.
            if (view == null)
                return;

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }

            InitLayout();
        }

        /// <summary>
        /// Styles each form control by id; every id must exist in fragment_sharelink_step2.
        /// </summary>
        private void InitLayout()
        {
            var titlePostLabel = View.FindViewById<TextView>(Resource.Id.title_form_label);
            titlePostLabel.FormatViewTitle();

            var urlLink = View.FindViewById<TextView>(Resource.Id.url_link);
            urlLink.FormatViewText();

            var allowCommentSwitch = View.FindViewById<Switch>(Resource.Id.allow_comment);
            allowCommentSwitch.FormatSwitch();

            var channelsFormTextView = this.View.FindViewById<TextView>(Resource.Id.add_channel_label_value);
            channelsFormTextView.FormatViewTitle();

            var categoryFormTextView = this.View.FindViewById<TextView>(Resource.Id.ugc_category);
            categoryFormTextView.FormatViewText();

            // The cast below assumes this label's background is a GradientDrawable shape; any
            // other drawable type throws InvalidCastException.
            var characterLeftTextView = this.View.FindViewById<TextView>(Resource.Id.character_left_form_label);
            characterLeftTextView.FormatViewText();
            ((GradientDrawable)characterLeftTextView.Background).SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            // Same GradientDrawable assumption as the character-count label, tinted with the
            // theme's view background colour.
            var textFormTextView = this.View.FindViewById<TextView>(Resource.Id.comment_form_label);
            textFormTextView.FormatViewText();
            ((GradientDrawable)textFormTextView.Background).SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            // Add-channel button uses the theme's button background and text colours.
            var addChannelButton = View.FindViewById<ImageButton>(Resource.Id.add_channel_button);
            // The background takes the button colour while the colour filter tints the icon image
            // itself, giving the theme's text colour on the button colour.
            addChannelButton.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            addChannelButton.SetColorFilter(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
        }
    }
}
