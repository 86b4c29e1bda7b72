/*
 * Shows the quiet-hours settings inside RootActivity's content frame, with fade animations, and
 * adds the fragment to the back stack. Once the view model is set, the fragment subscribes to its
 * PropertyChanged event, so any property change rebuilds the action bar. The save button shows
 * only while HasConfigurationChanged is true, and that menu item runs SaveCommand. OnViewCreated
 * themes the labels and hooks a label click that toggles AreQuietHoursEnabled. It also lays the
 * weekday items out in a seven-column grid. Each handler is removed in the matching teardown: the
 * click handler in OnDestroyView and the PropertyChanged handler in OnDestroy.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Core.ViewModels.QuietHours;
using Eltaria.Mobile.Core.ViewModels.Root;
using System.Collections.Generic;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Android.Graphics;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out, AddToBackStack = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.settings.ChooseQuietHoursFragment")]
    public class ChooseQuietHoursFragment : FragmentBase<ChooseQuietHoursViewModel>
    {
        private TextView _quietHoursLabel;
        private Switch _featureSwitch;

        protected override int FragmentId => Resource.Layout.fragment_choose_quiet_hours;
        /// <summary>
        /// Marks the settings entry as the selected navigation item while this fragment is shown.
        /// </summary>
        protected override int SelectedMenuEntryId => Resource.Id.navigation_settings;
        public override void OnViewModelSet()
        {
            // The subscription lasts until OnDestroy, which removes it, so it spans view
            // re-creations.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            base.OnViewModelSet();
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Runs on every property change, not only HasConfigurationChanged, so the save button
            // always reflects the current value. For example, a toggle that makes
            // HasConfigurationChanged true makes the save button appear. The direct cast throws
            // InvalidCastException if the host activity is not a RootActivity.
            var actionBar = new EltariaActionBarBuilder()
                .ShowUserProfileSaveButton(ViewModel.HasConfigurationChanged)
                .Build();
            ((RootActivity)Activity).FormatEltariaMenu(actionBar);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var line = view.FindViewById<View>(Resource.Id.list_separator_one);
            line.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());

            var quietHoursTitle = view.FindViewById<TextView>(Resource.Id.quiet_hours_title);
            ThemeHelper.FormatViewTitle(quietHoursTitle);
            var quietHoursSwitch = view.FindViewById<TextView>(Resource.Id.quiet_hours_switch);
            ThemeHelper.FormatViewText(quietHoursSwitch);
            quietHoursSwitch.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            var fromLabel = view.FindViewById<TextView>(Resource.Id.quiet_hours_title_from);
            ThemeHelper.FormatViewTitle(fromLabel);
            var fromText = view.FindViewById<TextView>(Resource.Id.quiet_hours_from);
            ThemeHelper.FormatViewText(fromText);
            fromText.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            // Uses size 15 like toText, unlike the title styling of the other labels.
            var toLabel = view.FindViewById<TextView>(Resource.Id.quiet_hours_to);
            ThemeHelper.FormatViewText(toLabel, size: 15);
            var toText = view.FindViewById<TextView>(Resource.Id.quiet_hours_title_to);
            ThemeHelper.FormatViewText(toText, size: 15);

            var except = view.FindViewById<TextView>(Resource.Id.quiet_hours_title_except);
            ThemeHelper.FormatViewTitle(except);
            var defineQhLabel = view.FindViewById<TextView>(Resource.Id.define_quiet_hours_label);
            ThemeHelper.FormatViewText(defineQhLabel);


            // Kept in a field so that OnDestroyView can detach the same click handler it attaches
            // here.
            _quietHoursLabel = view.FindViewById<TextView>(Resource.Id.weekdays_label);
            ThemeHelper.FormatViewTitle(_quietHoursLabel);
            _quietHoursLabel.Click += QuietHoursLabelClicked;

            var weekdaysList = view.FindViewById<MvxRecyclerView>(Resource.Id.weekdays_list);
            // The weekday list is set up only if the layout contains it.
            if (weekdaysList != null)
            {
                // Arguments are 7 spans, orientation 1 (vertical) and no reversal, so the weekdays
                // fill one seven-column row per seven items.
                weekdaysList.SetLayoutManager(new GridLayoutManager(Context, 7, 1, false));
                weekdaysList.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
            }
        }

        private void QuietHoursLabelClicked(object sender, System.EventArgs e)
        {
            // A click arriving before a view model is set does nothing.
            if (ViewModel == null)
            {
                return;
            }

            // If the view model raises PropertyChanged for this change, ViewModel_PropertyChanged
            // refreshes the save button.
            ViewModel.AreQuietHoursEnabled = !ViewModel.AreQuietHoursEnabled;
        }

        /// <summary>
        /// Builds the adapter's styling map with one entry, for item_weekday. Each weekday label
        /// gets size 22 white text and a ripple whose colors are the transparentWhite resource and
        /// Android's transparent color.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var staticBindingSet = new Dictionary<int, StaticBindingSet>();

            var weekdayBindingSet = new StaticBindingSet();
            weekdayBindingSet.Bind<TextView>(Resource.Id.weekday).Do(textView =>
            {
                ThemeHelper.FormatViewText(textView, size: 22);
                ThemeHelper.SetRippleEffect(textView, new Color(ContextCompat.GetColor(Context, Resource.Color.transparentWhite)), new Color(ContextCompat.GetColor(Context, Android.Resource.Color.Transparent)));
                textView.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Android.Resource.Color.White)));
            });
            staticBindingSet.Add(Resource.Layout.item_weekday, weekdayBindingSet);

            return staticBindingSet;
        }

        /// <summary>
        /// Leaves the action bar title blank while this fragment is shown.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SupportActionBar.Title = string.Empty;
        }

        public override void OnDestroy()
        {
            // Pairs with the subscription in OnViewModelSet.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            base.OnDestroy();
        }

        public override void OnDestroyView()
        {
            // Needed because OnViewCreated attaches the handler again whenever the view is
            // re-created, for example on returning from the back stack.
            _quietHoursLabel.Click -= QuietHoursLabelClicked;
            base.OnDestroyView();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Saves only when there are unsaved changes and the view model is not busy. Every
            // item, saved or not, is reported as handled.
            if (item.ItemId == Resource.Id.menuItem_UserProfileSave && ViewModel.HasConfigurationChanged && !ViewModel.IsBusy)
            { 
                ViewModel.SaveCommand.Execute();
            }
            return true;
        }

    }
}
