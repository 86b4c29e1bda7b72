/*
 * Shows a do-not-disturb setting: a switch, a duration legend and an "until" time label, with a
 * button that picks the duration. On creation the views are styled, the end time is computed from
 * the selected duration choice, and a stored end date from the view model replaces it when there
 * is one. Tapping the duration button while DND is enabled opens a bottom-sheet list. A pick
 * updates the selection, rebuilds both labels and saves through the view model's command.
 * View-model property changes feed back through a handler that is attached in OnViewModelSet and
 * detached in OnDestroy: an AreDndEnabled change refreshes the layout mask, and a new stored
 * end-date label replaces the "until" text.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.BottomSheet;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Dialogs;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Notifications;

/// <summary>
/// Hosts the fragment in the root view model's content frame, added to the back stack, with the
/// given open and close animations.
/// </summary>
[MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, Resource.Animation.mvx_fragment_open_enter, Resource.Animation.mvx_fragment_close_exit, Resource.Animation.mvx_fragment_close_enter, Resource.Animation.mvx_fragment_open_exit)]
[Register("renlaro.eltaria.mobile.droid.views.fragments.settings.NotificationsSettingsDndFragment")]
public class NotificationsSettingsDndFragment : FragmentBase<NotificationsSettingsDNDViewModel>
{
    private TextView _durationValueLabel;
    private TextView _durationLabel;

    private Switch _dndSwitch;

    private ImageView _doNotDisturbDurationEditButton;

    protected override int FragmentId => Resource.Layout.fragment_notifications_settings_dnd;
    protected override int SelectedMenuEntryId => Resource.Id.main_navigation_menu_account;

    public override void OnViewModelSet()
    {
        // Subscribes before the base call, so changes raised while the base sets up are already
        // seen.
        ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        base.OnViewModelSet();
    }
    private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Both branches write views found in OnViewCreated, so they rely on that method having
        // run.
        if (e.PropertyName == nameof(ViewModel.AreDndEnabled))
        {
            UpdateDndLayoutAccessibility();
        }
        else if (e.PropertyName == nameof(ViewModel.DndLastDateInConfigLabel))
        {
            // An empty label leaves the text already shown.
            if (!string.IsNullOrEmpty(ViewModel.DndLastDateInConfigLabel))
            {
                _durationLabel.Visibility = ViewStates.Gone;
                // This is the same text OnViewCreated writes when a stored date exists at
                // creation, so a later date arriving from the view model looks the same.
                _durationValueLabel.Text = global::Eltaria.Mobile.EmbeddedResources.Settings.TxtUntilDnd + " " + ViewModel.DndLastDateInConfigLabel;
            }
        }
    }


    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        // The base call comes first so the view passed in is ready before its children are looked
        // up.
        base.OnViewCreated(view, savedInstanceState);

        _dndSwitch = view.FindViewById<Switch>(Resource.Id.switch_dnd);
        // The switch gets the theme's switch styling first, then its text and a 15-point title
        // format.
        ThemeHelper.FormatSwitch(_dndSwitch);
        _dndSwitch.Text = global::Eltaria.Mobile.EmbeddedResources.Settings.TxtActivateDnd;
        ThemeHelper.FormatViewTitle(_dndSwitch, 15f);

        _durationLabel = view.FindViewById<TextView>(Resource.Id.text_view_dnd_duration_legend);
        ThemeHelper.FormatViewTitle(_durationLabel, 15f);

        _doNotDisturbDurationEditButton = view.FindViewById<ImageView>(Resource.Id.btn_dnd_duration);
        _doNotDisturbDurationEditButton.Click += DndDurationClicked;

        // SrcIn keeps the icon's shape but paints it entirely in the theme's button color, the
        // same color as the end-time label.
        _doNotDisturbDurationEditButton.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), Android.Graphics.PorterDuff.Mode.SrcIn);

        _durationValueLabel = view.FindViewById<TextView>(Resource.Id.text_view_dnd_duration);
        _durationValueLabel.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        // The legend is filled before the end time so both reflect the same selected position.
        SetDurationLabel();
        // The text before the first space of the choice is read as hours. For example, "3 …" at
        // 14:10 shows 17:10. If it does not parse, the value stays 0 and the current time is
        // shown.
        int.TryParse(ViewModel.TmpListOfChoices[ViewModel.PositionOfSelectedDurationOption].Split(' ').FirstOrDefault(), out var value);
        _durationValueLabel.Text = global::Eltaria.Mobile.EmbeddedResources.Settings.TxtUntilDnd + " " + DateTime.Now.AddHours(value).ToShortTimeString();

        // Applies the mask at creation when DND is already off, not only when the property later
        // changes.
        UpdateDndLayoutAccessibility();

        // This runs after the computed text: an end date stored in config replaces the computed
        // time and hides the duration legend.
        if (!string.IsNullOrEmpty(ViewModel.DndLastDateInConfigLabel))
        {
            _durationLabel.Visibility = ViewStates.Gone;
            _durationValueLabel.Text = global::Eltaria.Mobile.EmbeddedResources.Settings.TxtUntilDnd + " " + ViewModel.DndLastDateInConfigLabel;
        }
    }
    
    /// <summary>
    /// Builds the legend from the selected choice. For example, a choice "4" gives TxtDuringDnd,
    /// "4" and the plural hour label. The position must be a valid index into TmpListOfChoices.
    /// </summary>
    private void SetDurationLabel()
    {
        // Only the first choice uses the singular hour label.
        if (ViewModel.PositionOfSelectedDurationOption == 0)
        {
            _durationLabel.Text = global::Eltaria.Mobile.EmbeddedResources.Settings.TxtDuringDnd + " " + ViewModel.TmpListOfChoices[ViewModel.PositionOfSelectedDurationOption] + " " + Ui.HourLabel;
        }
        else
        {
            _durationLabel.Text = global::Eltaria.Mobile.EmbeddedResources.Settings.TxtDuringDnd + " " + ViewModel.TmpListOfChoices[ViewModel.PositionOfSelectedDurationOption] + " " + Ui.HoursLabel;
        }
    }

    /// <summary>
    /// Runs at creation and on every AreDndEnabled change from the view model.
    /// </summary>
    private void UpdateDndLayoutAccessibility()
    {
        // This method only ever turns the mask on; it never clears it.
        if (!ViewModel.AreDndEnabled)
        {
            ViewModel.ShouldShowDndLayoutMaskView = true;
        }
    }

    private void DoNotDisturbClicked(object sender, System.EventArgs e)
    {
        if(ViewModel is null) return;
        
        ViewModel.AreDndEnabled = !ViewModel.AreDndEnabled;
    }

    private void DndDurationClicked(object sender, System.EventArgs e)
    {
        // The picker opens only while DND is enabled; other taps are ignored.
        if (ViewModel.AreDndEnabled)
        {
            // The choices go through ToHourList for display, the current position preselects a
            // row, and the chosen index comes back through DndDurationOptionClicked.
            var bottomSheetDialogFragment = new BottomSheetListDialog(
                                                                      ViewModel.TmpListOfChoices.ToHourList(),
                                                                      DndDurationOptionClicked,
                                                                      ViewModel.PositionOfSelectedDurationOption);
            // The child fragment manager ties the sheet to this fragment's lifecycle.
            bottomSheetDialogFragment.Show(ChildFragmentManager, bottomSheetDialogFragment.Tag);
        }
    }

    /// <summary>
    /// Callback for the bottom sheet; positionInList indexes the same TmpListOfChoices the sheet
    /// was built from.
    /// </summary>
    public void DndDurationOptionClicked(int positionInList)
    {
        // Must be set before SetDurationLabel reads it.
        ViewModel.PositionOfSelectedDurationOption = positionInList;

        SetDurationLabel();

        // Same parse as at creation, measured from the time of the pick: choosing "2 …" at 09:30
        // shows 11:30.
        int.TryParse(ViewModel.TmpListOfChoices[positionInList].Split(' ').FirstOrDefault(), out var value);
        _durationValueLabel.Text = global::Eltaria.Mobile.EmbeddedResources.Settings.TxtUntilDnd + " " + DateTime.Now.AddHours(value).ToShortTimeString();

        // A fresh pick shows the legend again, which a stored end date may have hidden.
        _durationLabel.Visibility = ViewStates.Visible;
        // Each pick is saved immediately; there is no separate confirm step.
        ViewModel.SaveDNDCommand.Execute();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Detaches the handler added in OnViewModelSet, so later view-model changes no longer
        // reach this fragment's views.
        ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
    }
}
