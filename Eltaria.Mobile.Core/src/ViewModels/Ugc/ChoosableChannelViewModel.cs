/*
 * Holds one channel row's checked state and whether it may change; an accepted change is reported
 * to the owning SelectChannelsViewModel, which may then reset CanChangeSelect on every row.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Channel;

namespace Eltaria.Mobile.Core.ViewModels.Ugc;

/// <summary>
/// A channel row of the channel picker. Checking it is told to the picker, which keeps the
/// single-choice rule over all rows.
/// </summary>
public class ChoosableChannelViewModel : MvxViewModel
{
    private readonly SelectChannelsViewModel _parent;
    private bool _isChecked;
    private bool _canChangeSelect;

    public ChoosableChannelViewModel(SelectChannelsViewModel parent, ChannelSdo channel, bool isChecked, bool canChangeSelect)
    {
        _parent = parent;
        Channel = channel;
        _isChecked = isChecked;
        _canChangeSelect = canChangeSelect;
    }

    public ChannelSdo Channel { get; }

    public string Name => Channel?.Name;

    public bool IsChecked
    {
        get => _isChecked;
        set
        {
            // An unchanged or refused value still raises PropertyChanged, so a checkbox the user
            // toggled snaps back to the stored state.
            if (_isChecked == value || !CanChangeSelect)
            {
                RaisePropertyChanged(() => IsChecked);
                return;
            }

            SetProperty(ref _isChecked, value);
            // Called after the field is set, so the parent sees this row's new state when it
            // counts the checked rows.
            _parent?.ChannelCheckedChanged(this);
        }
    }

    public bool CanChangeSelect
    {
        get => _canChangeSelect;
        set => SetProperty(ref _canChangeSelect, value);
    }

    public IMvxCommand ToggleCommand => new MvxCommand(() => IsChecked = !IsChecked);
}
