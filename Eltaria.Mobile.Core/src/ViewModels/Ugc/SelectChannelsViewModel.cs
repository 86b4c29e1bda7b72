/*
 * Shows checkable channel rows and returns the checked channels on confirmation, or null on
 * cancel. Each row reports its accepted changes through ChannelCheckedChanged. In single-choice
 * mode that method recomputes which rows may still change, so the user can check another row only
 * after unchecking the checked one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Channel;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Ugc;

/// <summary>
/// Channel picker dialog. It closes with the checked channels, in the order offered, or null on
/// cancel.
/// </summary>
public class SelectChannelsViewModel : BaseViewModel<SelectChannelsViewModel.Navigation, IEnumerable<ChannelSdo>>
{
    private ObservableCollection<ChoosableChannelViewModel> _channels = new ObservableCollection<ChoosableChannelViewModel>();
    private bool _isSingleChoice;

    public ObservableCollection<ChoosableChannelViewModel> Channels
    {
        get => _channels;
        set => SetProperty(ref _channels, value);
    }

    public bool IsSingleChoice
    {
        get => _isSingleChoice;
        set => SetProperty(ref _isSingleChoice, value);
    }

    public IMvxAsyncCommand OkCommand => new MvxAsyncCommand(DoOk);

    public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(() => NavigationService.Instance.Close<IEnumerable<ChannelSdo>>(this, null));

    protected override void PrepareImpl(Navigation parameter)
    {
        IsSingleChoice = parameter.IsSingleChoice;
        // This view model is passed as the parent that every row calls back when its check
        // changes.
        Channels = new ObservableCollection<ChoosableChannelViewModel>(parameter.AvailableChannels.Safe()
            .ToChoosableChannelViewModels(parameter.SelectedChannels.Safe(), this, parameter.IsSingleChoice));
    }

    /// <summary>
    /// In single choice, a checked channel locks the others until it is unchecked.
    /// </summary>
    public void ChannelCheckedChanged(ChoosableChannelViewModel channel)
    {
        if (!IsSingleChoice)
            return;

        // With rows A, B, C and only B checked, anyChecked is true: B stays changeable and A and C
        // are locked. Once B is unchecked, all three become changeable again.
        var anyChecked = Channels.Any(c => c.IsChecked);
        foreach (var c in Channels)
        {
            // A checked row always keeps CanChangeSelect, so it can be unchecked to release the
            // lock.
            c.CanChangeSelect = c.IsChecked || !anyChecked;
        }
    }

    private Task DoOk()
    {
        // The result follows the row order, not the order in which rows were checked.
        var selected = Channels.Where(c => c.IsChecked).Select(c => c.Channel).ToList();
        return NavigationService.Instance.Close<IEnumerable<ChannelSdo>>(this, selected);
    }

    public class Navigation
    {
        public Navigation(IEnumerable<ChannelSdo> availableChannels, IEnumerable<ChannelSdo> selectedChannels, bool isSingleChoice)
        {
            AvailableChannels = availableChannels;
            SelectedChannels = selectedChannels;
            IsSingleChoice = isSingleChoice;
        }

        public IEnumerable<ChannelSdo> AvailableChannels { get; set; }

        public IEnumerable<ChannelSdo> SelectedChannels { get; set; }

        public bool IsSingleChoice { get; set; }
    }
}
