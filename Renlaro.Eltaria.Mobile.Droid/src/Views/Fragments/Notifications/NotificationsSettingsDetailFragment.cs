/*
 * Shows the detail page of the notification settings: a list of settings groups, quiet hours and
 * quiet days toggles, and a timed do-not-disturb row. The view model is subscribed to in
 * OnViewModelSet, before any view exists, while the views are found and styled in code in
 * OnViewCreated; so the handlers work on fields that are null until the view has been created. Any
 * change to SettingsGroups, whether the whole instance is replaced or its items change, builds a
 * new adapter over the whole collection. The do-not-disturb duration is picked in a
 * BottomSheetListDialog that calls DndDurationOptionClicked back. The end time shown is the
 * current time plus the leading number of the chosen text, unless the view model supplies a stored
 * end date. OnDestroyView removes the label click handlers, and OnDestroy removes the view model
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Dialogs;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using StaticBindableAdapter = Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Notifications
{
    using Settings = global::Eltaria.Mobile.EmbeddedResources.Settings;

    /// <summary>
    /// Quiet hours, quiet days and timed do-not-disturb; the duration chosen in a bottom sheet is
    /// shown as an end time.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true,
        Resource.Animation.abc_grow_fade_in_from_bottom, Resource.Animation.abc_fade_out,
        Resource.Animation.abc_fade_in, Resource.Animation.abc_shrink_fade_out_from_bottom)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.settings.NotificationsSettingsDetailFragment")]
    public class NotificationsSettingsDetailFragment : FragmentBase<NotificationsSettingsDetailViewModel>
    {
        /// <summary>
        /// These view fields are assigned in OnViewCreated and InitRVLayout and read by the event
        /// handlers afterwards; before the view is created they are null.
        /// </summary>
        private TextView _quietHoursLabel;
        private TextView _quietDaysLabel;
        /// <summary>
        /// Holds the "until" text; OnViewCreated, DndDurationOptionClicked and the stored-date
        /// branch of ViewModel_PropertyChanged each write it.
        /// </summary>
        private TextView _duratonValueLabel;
        /// <summary>
        /// Hidden when a stored end date is shown, and made visible again after a new duration is
        /// picked.
        /// </summary>
        private TextView _dndDuringTitle;
        private LinearLayout _doNotDisturbLinearLayout;
        /// <summary>
        /// Its Clickable state follows AreDndEnabled; UpdateDndLayoutAccessibility does nothing
        /// while this is null.
        /// </summary>
        private RelativeLayout _dndDuringOptionLinearLayout;
        private ImageView _doNotDisturbDurationEditButton;
        private RecyclerView _notificationSettingsRV;
        /// <summary>
        /// Remembers which collection instance holds the CollectionChanged subscription, so the
        /// handler can be detached from it once SettingsGroups is replaced by a new instance.
        /// </summary>
        private System.Collections.Specialized.INotifyCollectionChanged _subscribedSettingsGroups;
        /// <summary>
        /// Layout resource for this fragment; every view id looked up in OnViewCreated and
        /// InitRVLayout must exist in it.
        /// </summary>
        protected override int FragmentId
        {
            get
            {
                return Resource.Layout.fragment_notification_settings_detail;
            }
        }

        /// <summary>
        /// Same side navigation entry as NotificationsSettingsFragment, so the settings item stays
        /// selected on both pages.
        /// </summary>
        protected override int SelectedMenuEntryId
        {
            get
            {
                return Resource.Id.side_navigation_menu_settings;
            }
        }
        public override void OnViewModelSet()
        {
            // Attached before the base call, so changes raised while the base sets up are handled
            // too; OnDestroy detaches it.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            base.OnViewModelSet();
        }

        /// <summary>
        /// Each branch returns so that only one property's handling runs per event.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The null check keeps the handler from being attached to a missing collection when
            // the property is raised with a null value.
            if (e.PropertyName == nameof(ViewModel.SettingsGroups) && ViewModel?.SettingsGroups != null)
            {
                // Detaches from the previous instance, so a replaced collection can no longer
                // rebuild the adapter.
                if (_subscribedSettingsGroups != null)
                {
                    _subscribedSettingsGroups.CollectionChanged -= SettingsGroups_CollectionChanged;
                }
                // Removing before adding leaves exactly one subscription, even when InitRVLayout
                // has already subscribed to this same instance.
                ViewModel.SettingsGroups.CollectionChanged -= SettingsGroups_CollectionChanged;
                ViewModel.SettingsGroups.CollectionChanged += SettingsGroups_CollectionChanged;
                _subscribedSettingsGroups = ViewModel.SettingsGroups;
                // The recycler view exists only after InitRVLayout; until then the adapter is
                // built there instead.
                if (_notificationSettingsRV != null)
                {
                    _notificationSettingsRV.SetAdapter(new NotificationsSettingsFragmentAdapter(ViewModel.SettingsGroups));
                }
                return;
            }
            if (e.PropertyName == nameof(ViewModel.AreDndEnabled))
            {
                // Re-evaluates whether the duration row can be clicked and resets its title when
                // do-not-disturb is turned off.
                UpdateDndLayoutAccessibility();
                return;
            }
            // A non-empty last-date label means a do-not-disturb end already stored in config; it
            // replaces the computed end time and hides the duration title.
            if (e.PropertyName == nameof(ViewModel.DndLastDateInConfigLabel) && !string.IsNullOrEmpty(ViewModel.DndLastDateInConfigLabel))
            {
                _dndDuringTitle.Visibility = ViewStates.Gone;
                _duratonValueLabel.Text = $"{Settings.TxtUntilDnd} {ViewModel.DndLastDateInConfigLabel}";
            }
        }

        /// <summary>
        /// Rebuilds the adapter over the whole current collection instead of notifying single rows.
        /// </summary>
        private void SettingsGroups_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var notificationsSettingsFragmentAdapter = new NotificationsSettingsFragmentAdapter(ViewModel.SettingsGroups);
            _notificationSettingsRV.SetAdapter(notificationsSettingsFragmentAdapter);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // InitRVLayout reads the fragment's View, which is set by the time OnViewCreated runs.
            base.OnViewCreated(view, savedInstanceState);
            InitRVLayout();

            // Theme colours are applied in code, so every themed view must be styled here after
            // inflation.
            view.FindViewById<View>(Resource.Id.horizontal_line).SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());

            // Titles use size 15; the value views use size 16 in the button colour.
            ThemeHelper.FormatViewTitle(view.FindViewById<TextView>(Resource.Id.quiet_hours_starttime), 15);
            TextView endtimeTextView = view.FindViewById<TextView>(Resource.Id.quiet_hours_endtime);
            ThemeHelper.FormatViewText(endtimeTextView, TypefaceStyle.Normal, 16);
            endtimeTextView.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            ThemeHelper.FormatViewTitle(view.FindViewById<TextView>(Resource.Id.quiet_days_days), 15);
            // passwordTextView is the quiet days status view, styled the same way as the quiet
            // hours end time.
            TextView passwordTextView = view.FindViewById<TextView>(Resource.Id.quiet_days_status);
            ThemeHelper.FormatViewText(passwordTextView, TypefaceStyle.Normal, 16);
            passwordTextView.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.text_quiet_hours_group), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.text_quiet_days_group), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.text_always_show), TypefaceStyle.Normal, 15);

            _quietHoursLabel = view.FindViewById<TextView>(Resource.Id.text_quiet_hours_days);
            ThemeHelper.FormatViewTitle(_quietHoursLabel, 15);
            // Clicking the label flips the quiet hours flag; OnDestroyView removes this handler.
            _quietHoursLabel.Click += QuietHoursLabelClicked;

            _quietDaysLabel = view.FindViewById<TextView>(Resource.Id.text_quiet_days);
            ThemeHelper.FormatViewTitle(_quietDaysLabel, 15);
            _quietDaysLabel.Click += QuietDaysLabelClicked;

            ThemeHelper.FormatSwitch(view.FindViewById<Switch>(Resource.Id.new_option_activate_deactivate_switch));
            ThemeHelper.FormatSwitch(view.FindViewById<Switch>(Resource.Id.new_option_activate_deactivate_quiet_hours_switch));

            // The duration option grid is looked up with a null check, so a layout without it
            // skips the grid setup.
            MvxRecyclerView recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.recycler_view);
            if (recyclerView != null)
            {
                // Seven columns lay the duration options out as a grid.
                recyclerView.SetLayoutManager(new GridLayoutManager(Context, 7, GridLayoutManager.Vertical, false));
                // The adapter takes the binding context and the per-template styling from
                // GetStaticBindingSet.
                recyclerView.Adapter = new StaticBindableAdapter.StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
            }

            _doNotDisturbLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.do_not_disturb_linear_layout);
            var dndTextView = view.FindViewById<TextView>(Resource.Id.do_not_disturb_text_view);
            dndTextView.Text = Settings.TxtActivateDnd;
            ThemeHelper.FormatViewTitle(dndTextView, 15);
            // The whole row, not just the switch, is the click target that flips AreDndEnabled.
            _doNotDisturbLinearLayout.Click += DoNotDisturbClicked;
            ThemeHelper.FormatSwitch(view.FindViewById<Switch>(Resource.Id.do_not_disturb_activate_switch));

            _dndDuringTitle = view.FindViewById<TextView>(Resource.Id.dnd_during_label);
            ThemeHelper.FormatViewTitle(_dndDuringTitle, 15);
            _doNotDisturbDurationEditButton = view.FindViewById<ImageView>(Resource.Id.dnd_during_change_btn);
            _doNotDisturbDurationEditButton.Click += DndDurationClicked;
            // SrcIn tints the edit icon in the button colour while keeping the icon's own alpha.
            _doNotDisturbDurationEditButton.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            _duratonValueLabel = view.FindViewById<TextView>(Resource.Id.dnd_during_value_label);
            _duratonValueLabel.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            // Position 0 takes the singular hour label and every other position the plural one, so
            // the first choice is expected to be one hour.
            if (ViewModel.PositionOfSelectedDurationOption == 0)
            {
                // TmpListOfChoices is indexed directly, so PositionOfSelectedDurationOption must
                // lie within its range, or this line throws.
                _dndDuringTitle.Text = $"{Settings.TxtDuringDnd} {ViewModel.TmpListOfChoices[ViewModel.PositionOfSelectedDurationOption]} {Ui.HourLabel}";
            }
            else
            {
                _dndDuringTitle.Text = $"{Settings.TxtDuringDnd} {ViewModel.TmpListOfChoices[ViewModel.PositionOfSelectedDurationOption]} {Ui.HoursLabel}";
            }
            // Only the leading number of the choice text is read. If it does not parse, hoursAdded
            // stays 0 and the end time shown is the current time. Example: "3 hours" at 14:00
            // shows 17:00.
            int.TryParse(ViewModel.TmpListOfChoices[ViewModel.PositionOfSelectedDurationOption].Split(' ').FirstOrDefault(), out int hoursAdded);
            // ToShortTimeString formats with the current culture, so the end time follows the
            // device's time format.
            _duratonValueLabel.Text = $"{Settings.TxtUntilDnd} {DateTime.Now.AddHours(hoursAdded).ToShortTimeString()}";
            _dndDuringOptionLinearLayout = view.FindViewById<RelativeLayout>(Resource.Id.dnd_during_linear_layout);
            // Must run after _dndDuringOptionLinearLayout is found, since the method does nothing
            // while it is null.
            UpdateDndLayoutAccessibility();
            // A stored end date takes precedence over the end time computed above.
            if (!string.IsNullOrEmpty(ViewModel.DndLastDateInConfigLabel))
            {
                _dndDuringTitle.Visibility = ViewStates.Gone;
                _duratonValueLabel.Text = $"{Settings.TxtUntilDnd} {ViewModel.DndLastDateInConfigLabel}";
            }
        }

        /// <summary>
        /// The duration row can only be clicked while do-not-disturb is off; turning it off also
        /// resets the title and shows the mask.
        /// </summary>
        private void UpdateDndLayoutAccessibility()
        {
            if (_dndDuringOptionLinearLayout != null)
            {
                // Clickable is false while do-not-disturb is on and true while it is off.
                _dndDuringOptionLinearLayout.Clickable = !ViewModel.AreDndEnabled;
                if (!ViewModel.AreDndEnabled)
                {
                    // The same title text is also built in OnViewCreated and
                    // DndDurationOptionClicked, so a change to its format must be made in all
                    // three places.
                    if (ViewModel.PositionOfSelectedDurationOption == 0)
                    {
                        _dndDuringTitle.Text = $"{Settings.TxtDuringDnd} {ViewModel.TmpListOfChoices[ViewModel.PositionOfSelectedDurationOption]} {Ui.HourLabel}";
                    }
                    else
                    {
                        _dndDuringTitle.Text = $"{Settings.TxtDuringDnd} {ViewModel.TmpListOfChoices[ViewModel.PositionOfSelectedDurationOption]} {Ui.HoursLabel}";
                    }
                    // The mask flag is set here only when do-not-disturb is turned off; this
                    // method does not clear it when it is turned on.
                    ViewModel.ShouldShowDndLayoutMaskView = true;
                }
            }
        }

        private void InitRVLayout()
        {
            try
            {
                // Any failure during setup, such as a missing view or a null collection, is caught
                // below, and the list is then left without an adapter.
                _notificationSettingsRV = View.FindViewById<RecyclerView>(Resource.Id.notifications_rv);
                _notificationSettingsRV.SetLayoutManager(new CatchExceptionLinearLayoutManager(Context));
                // With no item animator, replacing the adapter redraws the rows without change
                // animations.
                _notificationSettingsRV.SetItemAnimator(null);
                if (ViewModel != null)
                {
                    // Same remove-then-add as in ViewModel_PropertyChanged, and the instance is
                    // recorded so a later replacement can detach from it.
                    ViewModel.SettingsGroups.CollectionChanged -= SettingsGroups_CollectionChanged;
                    ViewModel.SettingsGroups.CollectionChanged += SettingsGroups_CollectionChanged;
                    _subscribedSettingsGroups = ViewModel.SettingsGroups;
                    // An empty collection gets no adapter here; the first collection change sets
                    // one.
                    if (ViewModel.SettingsGroups.Any())
                    {
                        var notificationsSettingsFragmentAdapter = new NotificationsSettingsFragmentAdapter(ViewModel.SettingsGroups);
                        _notificationSettingsRV.SetAdapter(notificationsSettingsFragmentAdapter);
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // The exception is logged and tracked but not rethrown, so OnViewCreated goes on
                // styling the rest of the page.
                AppLogger.Instance.TrackException(ex);

            }
        }

        /// <summary>
        /// Flips the view model flag; a null view model makes the click do nothing.
        /// </summary>
        private void QuietHoursLabelClicked(object sender, EventArgs e)
        {
            // A null view model makes the click do nothing.
            if (ViewModel == null)
            {
                return;
            }
            ViewModel.AreQuietHoursEnabled = !ViewModel.AreQuietHoursEnabled;
        }

        private void QuietDaysLabelClicked(object sender, EventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }
            ViewModel.AreQuietDaysEnabled = !ViewModel.AreQuietDaysEnabled;
        }

        /// <summary>
        /// Keyed by item layout id, so each template gets its own styling; here only the duration
        /// option, in white 22-point text with a ripple.
        /// </summary>
        IDictionary<int, StaticBindableAdapter.StaticBindingSet> GetStaticBindingSet()
        {
            // The keys are item layout ids; Add throws on a duplicate key, so each template can be
            // registered only once.
            var templateBindingSets = new Dictionary<int, StaticBindableAdapter.StaticBindingSet>();
            var durationOptionBindingSet = new StaticBindableAdapter.StaticBindingSet();
            durationOptionBindingSet.Bind<TextView>(Resource.Id.duration_option_text_view)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 22);
                    // The ripple colour comes from the app's colour resource, with transparent as
                    // the second colour.
                    ThemeHelper.SetRippleEffect(textView, new Color(ContextCompat.GetColor(Context, Resource.Color.ripple)), new Color(ContextCompat.GetColor(Context, Android.Resource.Color.Transparent)));
                    textView.SetTextColor(new Color(ContextCompat.GetColor(Context, Android.Resource.Color.White)));
                });
            templateBindingSets.Add(Resource.Layout.item_duration_option, durationOptionBindingSet);

            return templateBindingSets;
        }

        /// <summary>
        /// The cast assumes the host is RootActivity and throws if it is not; the title is cleared
        /// on this page.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SupportActionBar.Title = string.Empty;
        }

        private void DoNotDisturbClicked(object sender, EventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }
            ViewModel.AreDndEnabled = !ViewModel.AreDndEnabled;
        }

        /// <summary>
        /// The picker opens only while do-not-disturb is on; the dialog reports back through
        /// DndDurationOptionClicked.
        /// </summary>
        private void DndDurationClicked(object sender, EventArgs e)
        {
            // The dialog gets the choices, this fragment as the target for its callback, and the
            // current position.
            if (ViewModel.AreDndEnabled)
            {
                var dialog = new BottomSheetListDialog(ViewModel.TmpListOfChoices, this, ViewModel.PositionOfSelectedDurationOption);
                dialog.Show(FragmentManager, dialog.Tag);
            }
        }

        /// <summary>
        /// Called from the bottom sheet with the picked index. The title is made visible again and
        /// the end time is worked out from now before the setting is saved.
        /// </summary>
        public void DndDurationOptionClicked(int positionInList)
        {
            // The index is stored first, so the title branch below and the save command both use
            // the new choice.
            ViewModel.PositionOfSelectedDurationOption = positionInList;
            if (ViewModel.PositionOfSelectedDurationOption == 0)
            {
                _dndDuringTitle.Text = $"{Settings.TxtDuringDnd} {ViewModel.TmpListOfChoices[positionInList]} {Ui.HourLabel}";
            }
            else
            {
                _dndDuringTitle.Text = $"{Settings.TxtDuringDnd} {ViewModel.TmpListOfChoices[positionInList]} {Ui.HoursLabel}";
            }
            // Example: a choice of "2 hours" at 23:30 gives 01:30; only the time of day is shown,
            // not the date.
            int.TryParse(ViewModel.TmpListOfChoices[positionInList].Split(' ').FirstOrDefault(), out int hoursAdded);
            _duratonValueLabel.Text = $"{Settings.TxtUntilDnd} {DateTime.Now.AddHours(hoursAdded).ToShortTimeString()}";
            // Undoes the Gone set when a stored end date was being shown, since the computed end
            // time now replaces it.
            _dndDuringTitle.Visibility = ViewStates.Visible;
            // Saving runs only after both labels have been updated.
            ViewModel.SaveDNDCommand.Execute();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Detaches from the instance SettingsGroups holds now; handlers that
            // ViewModel_PropertyChanged attached to an earlier instance were already moved off it
            // there.
            ViewModel.SettingsGroups.CollectionChanged -= SettingsGroups_CollectionChanged;
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Views are released with the view while the fragment may remain, so the label click
        /// handlers are removed here.
        /// </summary>
        public override void OnDestroyView()
        {
            // The handlers are removed before the base call, while the label fields still point at
            // the old views; a recreated view attaches new ones in OnViewCreated.
            _quietHoursLabel.Click -= QuietHoursLabelClicked;
            _quietDaysLabel.Click -= QuietDaysLabelClicked;
            base.OnDestroyView();
        }
    }
}
