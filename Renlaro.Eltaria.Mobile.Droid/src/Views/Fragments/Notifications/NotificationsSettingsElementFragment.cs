/*
 * Lists notification setting groups in a RecyclerView. The adapter depends on the view model: for
 * email settings it is a flat list of the first group's items, otherwise it is the whole group
 * collection. The collection-changed handler is attached when the list is set up and again
 * whenever the view model replaces SettingsGroups. Every change then rebuilds the adapter. An
 * adapter is set during setup only if groups already exist. OnDestroy removes both handlers.
 */
using System.Collections.Specialized;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.Root;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Notifications;

[MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, Resource.Animation.mvx_fragment_open_enter, Resource.Animation.mvx_fragment_close_exit, Resource.Animation.mvx_fragment_close_enter, Resource.Animation.mvx_fragment_open_exit)]
[Register("renlaro.eltaria.mobile.droid.views.fragments.settings.NotificationsSettingsElementFragment")]
public class NotificationsSettingsElementFragment : FragmentBase<NotificationsSettingsElementViewModel>
{
    private RecyclerView _notificationSettingsRV;

    protected override int FragmentId => Resource.Layout.fragment_notifications_settings_element;
    protected override int SelectedMenuEntryId => Resource.Id.main_navigation_menu_account;

    public override void OnViewModelSet()
    {
        // Subscribes before the base call, so a SettingsGroups replacement raised during base
        // setup is caught.
        ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        base.OnViewModelSet();
    }

    private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // A replaced collection gets the handler; removing before adding keeps a single
        // subscription. The adapter is rebuilt only when that collection later changes.
        if (e.PropertyName == nameof(ViewModel.SettingsGroups) && ViewModel.SettingsGroups is not null)
        {
            ViewModel.SettingsGroups.CollectionChanged -= SettingsGroups_CollectionChanged;
            ViewModel.SettingsGroups.CollectionChanged += SettingsGroups_CollectionChanged;
        }
    }

    private void SettingsGroups_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Any change rebuilds the whole adapter instead of notifying single rows.
        InitAdapter();
    }

    /// <summary>
    /// Creates a new adapter on every call instead of updating the existing one, so the list always
    /// matches the current collection.
    /// </summary>
    private void InitAdapter()
    {
        if (ViewModel.IsEmailSettings)
        {
            // If there is no group, the null-conditional access passes null as the item list.
            var notificationsSettingsElementAdapter = new NotificationsSettingsItemsAdapter(
                                                                                            ViewModel.SettingsGroups.Safe().FirstOrDefault()?.Items);
            _notificationSettingsRV.SetAdapter(notificationsSettingsElementAdapter);
        }
        else
        {
            // Non-email settings show every group, so the adapter takes the collection itself.
            var notificationsSettingsElementAdapter = new NotificationsSettingsFragmentAdapter(ViewModel.SettingsGroups);
            _notificationSettingsRV.SetAdapter(notificationsSettingsElementAdapter);
        }
    }

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        // InitRVLayout looks up the list through the fragment's View, which is the view passed to
        // this method.
        InitRVLayout();

        var header = view.FindViewById<TextView>(Resource.Id.text_view_header);
        ThemeHelper.FormatViewTitle(header, 15f);
    }

    private void InitRVLayout()
    {
        // When the layout has no such RecyclerView, no layout manager, handler or adapter is set
        // up.
        _notificationSettingsRV = View.FindViewById<RecyclerView>(Resource.Id.recycler_view_settings);
        if (_notificationSettingsRV is not null)
        {
            _notificationSettingsRV = View.FindViewById<RecyclerView>(Resource.Id.recycler_view_settings);
            _notificationSettingsRV.SetLayoutManager(new CatchExceptionLinearLayoutManager(Context));
            // With no item animator, the adapter swaps on every change appear without animation.
            _notificationSettingsRV.SetItemAnimator(null);

            // With an empty collection no adapter is set here; the first change of the
            // collection sets one.
            if (ViewModel is not null)
            {
                // The same remove-then-add as in the property handler, so running both paths on
                // the same collection leaves a single subscription.
                ViewModel.SettingsGroups.CollectionChanged -= SettingsGroups_CollectionChanged;
                ViewModel.SettingsGroups.CollectionChanged += SettingsGroups_CollectionChanged;
                // The collection must be non-null here, because Any is called on it directly.
                if (ViewModel.SettingsGroups.Any())
                    InitAdapter();
            }
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Unsubscribes from the collection the view model holds now, then from the view model
        // itself.
        ViewModel.SettingsGroups.CollectionChanged -= SettingsGroups_CollectionChanged;
        ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
    }
}
