/*
 * Bindable pair of flags, ShouldBeDisplayed and IsPlaying, each raising a property-change
 * notification through SetProperty when its value changes.
 */
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Audio;
public class RootAudioDisplayItem : MvxNotifyPropertyChanged
{
    private bool _shouldBeDisplayed;
    private bool _isPlaying;

    public bool ShouldBeDisplayed
    {
        get => _shouldBeDisplayed;
        set => SetProperty(ref _shouldBeDisplayed, value);
    }

    public bool IsPlaying
    {
        get => _isPlaying;
        set => SetProperty(ref _isPlaying, value);
    }
}
