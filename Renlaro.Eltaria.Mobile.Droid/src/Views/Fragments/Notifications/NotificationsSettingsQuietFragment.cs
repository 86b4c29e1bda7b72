/*
 * Styles a notifications settings screen once its view is created. It colors the section separator
 * and shows the start and end time values in the buttons color. It also formats the repeat-days
 * title and the email and push toggles together with their labels. A recycler of weekday items is
 * laid out in a seven-column grid and filled through a static binding adapter whose formatting
 * comes from GetStaticBindingSet. No state is kept between calls, and the action bar title is
 * cleared for this screen.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Theme;
using AColor = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Notifications
{
    /// <summary>
    /// Shown in the root fragment container with slide and fade animations; all its work happens in
    /// OnViewCreated and the two helpers below.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.fragment_container, true, Resource.Animation.xamarin_slide_in_right, Resource.Animation.xamarin_slide_out_right, Resource.Animation.xamarin_fade_in, Resource.Animation.xamarin_fade_out)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.settings.NotificationsSettingsQuietFragment")]
    public class NotificationsSettingsQuietFragment : FragmentBase<NotificationsSettingsQuietViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_notificationssettingsquiet;

        protected override int SelectedMenuEntryId => 2131296296;

        #region LifeCycle

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            View subHeaderSeparator = view.FindViewById<View>(Resource.Id.property_list_subheader_separator);
            subHeaderSeparator.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());

            ThemeHelper.FormatViewTitle(view.FindViewById<TextView>(Resource.Id.startTimeTitle), 15f);
            TextView startTimeTextView = view.FindViewById<TextView>(Resource.Id.startTimeText);
            ThemeHelper.FormatViewText(startTimeTextView, TypefaceStyle.Normal, 16f);
            // The time values take the buttons color, which sets them apart from their titles, and
            // those titles are styled with FormatViewTitle.
            startTimeTextView.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            ThemeHelper.FormatViewTitle(view.FindViewById<TextView>(Resource.Id.endTimeTitle), 15f);
            TextView endTimeTextView = view.FindViewById<TextView>(Resource.Id.endTimeText);            
            ThemeHelper.FormatViewText(endTimeTextView, TypefaceStyle.Normal, 16f);
            endTimeTextView.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.repeatDaysTitle), TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.emailToggleText), TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.pushNotificationsToggleText), TypefaceStyle.Normal, 15f);

            Android.Widget.Switch switchEmails = view.FindViewById<Android.Widget.Switch>(Resource.Id.emailToggle);
            Android.Widget.Switch switchPushNotifications = view.FindViewById<Android.Widget.Switch>(Resource.Id.pushNotificationsToggle);

            // Each switch gets both FormatSwitch and FormatViewTitle at 15f; a Switch is a
            // TextView, so FormatViewTitle can also style its label text.
            ThemeHelper.FormatSwitch(switchEmails);
            ThemeHelper.FormatSwitch(switchPushNotifications);

            ThemeHelper.FormatViewTitle(switchEmails, 15f);
            ThemeHelper.FormatViewTitle(switchPushNotifications, 15f);

            MvxRecyclerView recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.recycler);
            // When the layout has no recycler, the grid and adapter are skipped while the rest of
            // the styling still applies.
            if (recyclerView != null)
            {
                // Seven spans in a vertical grid, so items fill rows of seven from left to right;
                // reverseLayout false keeps the first item at the top left.
                recyclerView.SetLayoutManager(new GridLayoutManager(Context, 7, LinearLayoutManager.Vertical, false));
                recyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
            }
        }

        #endregion

        #region Helper

        /// <summary>
        /// Registers formatting for item_calendarweekday only: each bound item's text view gets
        /// size 22f, white text, and a ripple built from the mainHeader color and transparent.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var staticBindingSet = new Dictionary<int, StaticBindingSet>();

            StaticBindingSet weekDayTextView = new StaticBindingSet();
            weekDayTextView.Bind<TextView>(Resource.Id.text).Do(textView =>
            {
                ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 22f);
                // ContextCompat.GetColor returns a packed ARGB int, which is wrapped in AColor for
                // SetRippleEffect and SetTextColor.
                ThemeHelper.SetRippleEffect(textView, new AColor(AndroidX.Core.Content.ContextCompat.GetColor(Context, Resource.Color.mainHeader)), new AColor(AndroidX.Core.Content.ContextCompat.GetColor(Context, Android.Resource.Color.Transparent)));
                textView.SetTextColor(new AColor(AndroidX.Core.Content.ContextCompat.GetColor(Context, Android.Resource.Color.White)));
            });
            staticBindingSet.Add(Resource.Layout.item_calendarweekday, weekDayTextView);

            return staticBindingSet;
        }

        /// <summary>
        /// Sets an empty title rather than a view model text, so the action bar shows no title on
        /// this screen.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SupportActionBar.Title = string.Empty;
        }

        #endregion
    }
}
