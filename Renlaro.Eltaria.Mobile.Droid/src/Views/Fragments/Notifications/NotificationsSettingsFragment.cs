/*
 * Hosts the notification settings screen as a list of setting groups. When the view model is set,
 * a property handler watches for SettingsGroups being replaced and moves a collection handler onto
 * the new collection. Once the view exists, InitRVLayout prepares the list and shows an adapter if
 * groups are already present. After that, every collection change rebuilds the adapter over the
 * whole collection. OnDestroy detaches both handlers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Menus;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.Root;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Notifications
{
    /// <summary>
    /// Shown in the root view model's content frame and added to the back stack, with grow and fade
    /// animations on entry and fade and shrink animations on exit.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true,
        Resource.Animation.abc_grow_fade_in_from_bottom, Resource.Animation.abc_fade_out,
        Resource.Animation.abc_fade_in, Resource.Animation.abc_shrink_fade_out_from_bottom)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.settings.NotificationsSettingsFragment")]
    public class NotificationsSettingsFragment : FragmentBase<NotificationsSettingsViewModel>
    {
        /// <summary>
        /// Only assigned in InitRVLayout, which OnViewCreated calls; the collection handler sets
        /// its adapter.
        /// </summary>
        private RecyclerView _notificationSettingsRV;
        protected override int FragmentId
        {
            get
            {
                return Resource.Layout.fragment_notifications_settings;
            }
        }

        protected override int SelectedMenuEntryId
        {
            get
            {
                return Resource.Id.side_navigation_menu_settings;
            }
        }
        /// <summary>
        /// The property handler is attached before the base call, so it is in place for any later
        /// SettingsGroups replacement.
        /// </summary>
        public override void OnViewModelSet()
        {
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            base.OnViewModelSet();
        }

        /// <summary>
        /// With an activity attached, the back press is marked handled: the root activity does its
        /// first-level back navigation and a message with true toggles the side navigation menu.
        /// Otherwise false leaves handling to the caller.
        /// </summary>
        public override bool OnBackPressed()
        {
            if (Activity != null)
            {
                ((RootActivity)Activity).FirstLevelNavigationBackPressed();
                EltariaMvxMessenger.Instance.Publish(new ToggleSideNavigationMenu(this, true));
                return true;
            }
            return false;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.SettingsGroups) && ViewModel?.SettingsGroups != null)
            {
                // Removing before adding keeps a single subscription if the same collection is
                // announced more than once.
                ViewModel.SettingsGroups.CollectionChanged -= SettingsGroups_CollectionChanged;
                ViewModel.SettingsGroups.CollectionChanged += SettingsGroups_CollectionChanged;
            }
        }

        private void SettingsGroups_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any change, whether add, remove or reset, is handled by replacing the adapter with
            // one over the whole current collection instead of applying the single change.
            var notificationsSettingsFragmentAdapter = new NotificationsSettingsFragmentAdapter(ViewModel.SettingsGroups);
            _notificationSettingsRV.SetAdapter(notificationsSettingsFragmentAdapter);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            InitRVLayout();
        }

        /// <summary>
        /// Must run after the view is created, because it looks up the list inside View.
        /// </summary>
        private void InitRVLayout()
        {
            try
            {
                _notificationSettingsRV = View.FindViewById<RecyclerView>(Resource.Id.notifications_rv);
                _notificationSettingsRV.SetLayoutManager(new CatchExceptionLinearLayoutManager(Context));
                // With no item animator, adapter swaps and item changes appear without animation.
                _notificationSettingsRV.SetItemAnimator(null);
                if (ViewModel != null)
                {
                    // Removing first keeps one subscription when the view is created again for the
                    // same view model.
                    ViewModel.SettingsGroups.CollectionChanged -= SettingsGroups_CollectionChanged;
                    ViewModel.SettingsGroups.CollectionChanged += SettingsGroups_CollectionChanged;
                }
                // An empty collection gets no adapter here; the first CollectionChanged event
                // supplies one.
                if (ViewModel != null && ViewModel.SettingsGroups.Any())
                {
                    var notificationsSettingsFragmentAdapter = new NotificationsSettingsFragmentAdapter(ViewModel.SettingsGroups);
                    _notificationSettingsRV.SetAdapter(notificationsSettingsFragmentAdapter);
                }
            }
            catch (Exception ex)
            {
                // Failures during setup are only written to the console, which can leave the list
                // without a layout manager or adapter.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The action bar shows an empty title on this screen.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SupportActionBar.Title = string.Empty;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Both handlers are detached so that view model events no longer reach this fragment
            // after it is destroyed.
            ViewModel.SettingsGroups.CollectionChanged -= SettingsGroups_CollectionChanged;
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }
    }
}
