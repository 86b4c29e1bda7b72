/*
 * Shows one calendar day's detail inside the root activity and lists that day's events in a
 * recycler view. Once the view exists, InitView finds the list and attaches a
 * CalendarEventAdapter. The adapter gets the view model's edit and share commands and a dictionary
 * of static binding sets keyed by item layout resource id. Each binding set holds styling actions
 * for one item layout (share, ugc or empty), covering theme colours, fonts and rounded
 * backgrounds. OnDestroyView clears the list reference, so the next OnViewCreated finds the list
 * again and gives it a new adapter.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Fragments.Calendar;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Events;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Ugc;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Theme;
using static Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Calendar
{
    /// <summary>
    /// Hosted by the RootViewModel's activity in content_frame and added to the back stack. It
    /// slides in from the right on entry and slides out to the right when popped.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, Resource.Animation.slide_in_right, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_in, Resource.Animation.slide_out_right, int.MinValue, null, false, null, "", MvxPopBackStack.Inclusive, false)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.calendar.CalendarDetailFragment")]
    class CalendarDetailFragment : FragmentBase<global::Eltaria.Mobile.Core.ViewModels.Calendar.CalendarDetailViewModel>
    {
        /// <summary>
        /// Set only while the fragment's view exists: it is null before InitView runs and after
        /// OnDestroyView.
        /// </summary>
        private MvxRecyclerView _eventsList;

        protected override int FragmentId => Resource.Layout.fragment_calendar_detail;
        protected override int SelectedMenuEntryId => Resource.Id.menu_calendar;
        
        /// <summary>
        /// Uses the view model's DateTitle as the action bar title. The hard cast means any host
        /// activity other than RootActivity throws InvalidCastException here.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {

            ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.DateTitle);
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            this.ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Returning early skips adapter setup, so the list stays without an adapter.
            if (view == null) return;

            InitView();
        }

        void InitView()
        {
            // Reads Fragment.View rather than the view parameter; by OnViewCreated the framework
            // has already stored the inflated view there.
            _eventsList = this.View.FindViewById<MvxRecyclerView>(Resource.Id.eventList);

            // If the layout has no eventList view, the fragment shows no list and no commands are
            // wired.
            if(_eventsList is not null)
            {
                // A new dictionary for each view creation, so entries from an earlier view never
                // carry over.
                Dictionary<int, StaticBindingSet> bindingSetDictionnary = new();

                // The "as" cast gives the adapter null instead of throwing when the binding
                // context is not an IMvxAndroidBindingContext. The commands are copied once here,
                // so a command the view model replaces later does not reach the adapter.
                this._eventsList.Adapter = new CalendarEventAdapter(this.BindingContext as IMvxAndroidBindingContext, this.GetStaticBindingSet(bindingSetDictionnary))
                {
                    GoToEditPostCommand = this.ViewModel.GoToPostEditCommand,
                    GoToSharePostCommand = this.ViewModel.GoToPostShareCommand
                };
            }
        }

        public override void OnDestroyView()
        {
            // Releasing the reference keeps the destroyed view hierarchy from being held by the
            // fragment until the next OnViewCreated.
            _eventsList = null;

            base.OnDestroyView();
        }

        /// <summary>
        /// Fills the caller's dictionary in place with three entries and returns that same
        /// instance. Dictionary.Add throws ArgumentException on a repeated key, so passing a
        /// dictionary that already holds any of these layout ids fails.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet(Dictionary<int, StaticBindingSet> bindingSetDictionnary)
        {
            CalendarDetailFragment.GetEventShareBindingSet(bindingSetDictionnary);
            CalendarDetailFragment.GetEventUgcBindingSet(bindingSetDictionnary);
            CalendarDetailFragment.GetEventEmptyBindingSet(bindingSetDictionnary);

            return bindingSetDictionnary;
        }

        /// <summary>
        /// Builds styling for the share item layout. It has the most entries of the three sets,
        /// including StatusText and OpenPost.
        /// </summary>
        private static void GetEventShareBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet evennShareBindingSet = new();

            // Each Bind registers a view id with an action that receives the matching view cast to
            // the given type. Ids missing from the layout have no view to act on.
            evennShareBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.MessageContent).Do(cardView =>
            {
                cardView.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            });
            evennShareBindingSet.Bind<TextView>(Resource.Id.sharerNameText).Do(textView =>
            {
                textView.FormatViewText();
            });
            evennShareBindingSet.Bind<TextView>(Resource.Id.StatusText).Do(textView =>
            {
                // The status label uses size 15 text on a rounded background with radius 16, drawn
                // with the theme's edit colours so it reads as a badge.
                textView.FormatViewText(size: 15);
                textView.Background = ThemeHelper.GetRadiusCornerDrawable(ThemeService.Instance.EditBackgroundColor.ToAndroidColor(), 16);
                textView.SetTextColor(ThemeService.Instance.EditForegroundColor.ToAndroidColor());
            });
            evennShareBindingSet.Bind<TextView>(Resource.Id.postAuthor).Do(textView =>
            {
                textView.FormatViewText(Android.Graphics.TypefaceStyle.Bold, 15);
            });
            evennShareBindingSet.Bind<TextView>(Resource.Id.PostText).Do(textView =>
            {
                textView.FormatViewText();
            });
            evennShareBindingSet.Bind<TextView>(Resource.Id.OpenPost).Do(textView =>
            {
                textView.FormatViewText();
                // Red comes from the static import of Android.Graphics.Color, not from the theme,
                // so it stays the same across themes.
                textView.SetTextColor(Red);
            });
            evennShareBindingSet.Bind<TextView>(Resource.Id.dateText).Do(textView =>
            {
                textView.FormatViewTextDateTime();
                textView.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            });
            evennShareBindingSet.Bind<View>(Resource.Id.VerticalDivider).Do(view =>
            {
                view.SetBackgroundColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            });

            staticBindingSetDictionary.Add(Resource.Layout.calendar_event_share_item, evennShareBindingSet);
        }

        /// <summary>
        /// Builds styling for the ugc item layout. It matches the share set minus the StatusText
        /// and OpenPost entries, so a change to the shared views must be made in both methods.
        /// </summary>
        private static void GetEventUgcBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet evennUgcBindingSet = new();

            evennUgcBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.MessageContent).Do(cardView =>
            {
                cardView.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            });
            evennUgcBindingSet.Bind<TextView>(Resource.Id.sharerNameText).Do(textView =>
            {
                textView.FormatViewText();
            });
            evennUgcBindingSet.Bind<TextView>(Resource.Id.postAuthor).Do(textView =>
            {
                textView.FormatViewText(Android.Graphics.TypefaceStyle.Bold, 15);
            });
            evennUgcBindingSet.Bind<TextView>(Resource.Id.PostText).Do(textView =>
            {
                textView.FormatViewText();
            });
            evennUgcBindingSet.Bind<TextView>(Resource.Id.dateText).Do(textView =>
            {
                textView.FormatViewTextDateTime();
                textView.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            });
            evennUgcBindingSet.Bind<View>(Resource.Id.VerticalDivider).Do(view =>
            {
                view.SetBackgroundColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            });

            // The key is the item layout id, the same value used to choose the layout for a row
            // type.
            staticBindingSetDictionary.Add(Resource.Layout.calendar_event_ugc_item, evennUgcBindingSet);
        }

        /// <summary>
        /// Builds styling for the empty item layout, which has only date, divider, name and
        /// category views and no card or post text.
        /// </summary>
        private static void GetEventEmptyBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet evennEmptyBindingSet = new();

            evennEmptyBindingSet.Bind<TextView>(Resource.Id.dateText).Do(textView =>
            {
                textView.FormatViewTextDateTime();
                textView.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            });
            evennEmptyBindingSet.Bind<View>(Resource.Id.VerticalDivider).Do(view =>
            {
                view.SetBackgroundColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            });
            evennEmptyBindingSet.Bind<TextView>(Resource.Id.nameText).Do(textView =>
            {
                // The name and category texts get the date-time formatting, just like dateText;
                // only categoryText also gets the foreground colour.
                textView.FormatViewTextDateTime();
            });
            evennEmptyBindingSet.Bind<TextView>(Resource.Id.categoryText).Do(textView =>
            {
                textView.FormatViewTextDateTime();
                textView.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            });

            // A third distinct key, so the three Add calls in GetStaticBindingSet never collide on
            // one fresh dictionary.
            staticBindingSetDictionary.Add(Resource.Layout.calendar_event_empty_item, evennEmptyBindingSet);
        }

    }
}
