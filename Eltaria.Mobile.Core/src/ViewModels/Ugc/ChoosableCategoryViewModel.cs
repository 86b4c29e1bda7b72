/*
 * Row that wraps one category with a selection flag it toggles itself; callers read IsSelected and
 * Category back to know what was picked.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.ChannelCategory;

namespace Eltaria.Mobile.Core.ViewModels.Ugc;

/// <summary>
/// A category row of the category picker.
/// </summary>
public class ChoosableCategoryViewModel : MvxViewModel
{
    private bool _isSelected;

    public ChoosableCategoryViewModel(CategoryLightSdo category, bool isSelected)
    {
        Category = category;
        // The backing field is set directly, so the initial state raises no change notification.
        _isSelected = isSelected;
    }

    public CategoryLightSdo Category { get; }

    /// <summary>
    /// A null category gives a null name instead of throwing.
    /// </summary>
    public string Name => Category?.Name;

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    /// <summary>
    /// Each read builds a new command; running it flips the flag and notifies the view.
    /// </summary>
    public IMvxCommand ToggleCommand => new MvxCommand(() => IsSelected = !IsSelected);
}
