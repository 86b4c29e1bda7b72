/*
 * Base for every moblock view model. It holds a change-notifying title, the moblock type and the
 * view model kind. Subclasses pass their kind through a constructor, and Title may be set at the
 * same time. Neither constructor sets Type.
 */
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

public class MoblockViewModel : BaseViewModel
{
    private string _title;

    private MoblockTypeSdo _type;

    private MoblockViewModelType _viewModelType;

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public MoblockTypeSdo Type
    {
        get => _type;
        set => SetProperty(ref _type, value);
    }

    /// <summary>
    /// Each subclass fixes this through its base call, for example Channel, External or
    /// Gamification.
    /// </summary>
    public MoblockViewModelType ViewModelType
    {
        get => _viewModelType;
        set => SetProperty(ref _viewModelType, value);
    }

    public MoblockViewModel(MoblockViewModelType type)
    {
        ViewModelType = type;
    }

    public MoblockViewModel(string title, MoblockViewModelType type)
    {
        ViewModelType = type;
        Title = title;
    }
}
