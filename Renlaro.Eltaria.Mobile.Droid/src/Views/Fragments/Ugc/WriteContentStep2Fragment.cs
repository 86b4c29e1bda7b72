/*
 * Shows the second writing step: it styles the location and exposure controls with theme colors
 * and keeps an action bar send entry built from ViewModel.CanSend. The bar is built in OnStart and
 * again each time the view model reports a CanSend change. The PropertyChanged subscription is
 * added in OnViewModelSet and removed in OnDestroyView. Tapping the send entry executes
 * SubmitCommand.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Ugc.Article;
using Eltaria.Mobile.EmbeddedResources;
using UgcTexts = Eltaria.Mobile.EmbeddedResources.Ugc;
using View = Android.Views.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Ugc
{
    /// <summary>
    /// Hosted in the content_frame container of the RootViewModel activity and added to the back
    /// stack.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.ugc.WriteContentStep2Fragment")]
    public class WriteContentStep2Fragment : FragmentBase<WriteContentStep2ViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_write_content_step2;
        protected override int SelectedMenuEntryId => StringExtensions.GetMenuEntryViewId("MenuEntryHome");
        
        /// <summary>
        /// Subscribes once per view model; OnDestroyView removes the handler, so a view created
        /// again for the same view model gets no CanSend updates.
        /// </summary>
        public override void OnViewModelSet()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }
        }

        public override void OnDestroyView()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }
            base.OnDestroyView();
        }

        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Passes the current CanSend value, so a change from false to true rebuilds the bar
            // with the send entry built from true.
            if(e.PropertyName == nameof(ViewModel.CanSend))
            {
                EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
                    .ShowUgcSend(ViewModel.CanSend)
                    .Build();
                ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AppLogger.Instance.TrackView(this);
        }

        public override void OnStart()
        {
            base.OnStart();

            // Builds the bar from the CanSend value at start, so the send entry's state is right
            // before any change event arrives.
            if (ViewModel != null)
            {
                EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
                    .ShowUgcSend(ViewModel.CanSend)
                    .Build();
                ((RootActivity) Activity).FormatEltariaMenu(eltariaActionBar);
            }
        }
        
        /// <summary>
        /// Only the send entry triggers submission; every item is still reported as handled.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId != Resource.Id.menuItem_UgcSend)
            {
                return true;
            }

            // Runs synchronously and does not check whether CanSend is true before doing so.
            ViewModel.SubmitCommand.Execute();

            return true;
        }
        
        protected override void SetSupportActionBarTitle()
        {
            ((AppCompatActivity) Activity).SupportActionBar.Title = UgcTexts.TxtCreateContentTitle;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The styling below reads the View property, so it is skipped when no view was
            // created.
            if (view == null)
            {
                return;
            }

            View.FindViewById<TextView>(Resource.Id.write_content_step2_title_teaser).FormatViewTitle();
            View.FindViewById<TextView>(Resource.Id.write_content_step2_location).FormatViewText();
            View.FindViewById<Switch>(Resource.Id.write_content_step2_location_switch).FormatSwitch();
            View.FindViewById<TextView>(Resource.Id.write_content_step2_exposure_title).FormatViewTitle();

            // The cast below requires the button's background in the layout to be a
            // GradientDrawable; any other drawable type would throw InvalidCastException.
            TextView exposureAllUsersBtn = View.FindViewById<TextView>(Resource.Id.write_content_step2_exposure_all_users_btn);
            exposureAllUsersBtn.FormatViewText();
            ((GradientDrawable) exposureAllUsersBtn.Background).SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            TextView exposureFollowerBtn = View.FindViewById<TextView>(Resource.Id.write_content_step2_exposure_followers_btn);
            exposureFollowerBtn.FormatViewText();
            ((GradientDrawable) exposureFollowerBtn.Background).SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            View.FindViewById<TextView>(Resource.Id.write_content_step2_exposure_social_group_tag).FormatViewText();
            View.FindViewById<TextView>(Resource.Id.write_content_step2_exposure_social_group_btn).FormatViewText();

            // The button background takes the button color and its icon is tinted with the button
            // text color, so the icon stays readable against that background.
            ImageButton write_content_step2_exposure_choose_social_group_btn = View.FindViewById<ImageButton>(Resource.Id.write_content_step2_exposure_choose_social_group_btn);
            write_content_step2_exposure_choose_social_group_btn.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            write_content_step2_exposure_choose_social_group_btn.SetColorFilter(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
        }
    }

}
