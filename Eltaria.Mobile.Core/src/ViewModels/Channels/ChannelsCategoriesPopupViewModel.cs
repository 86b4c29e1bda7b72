/*
 * Popup view model that lets the user pick either channels or categories. The caller passes both
 * full lists, the current selections and a PopupType in a Navigation object, and PrepareImpl puts
 * them on bindable properties. Confirming closes the popup with a Result that holds only the
 * selection matching Type. Cancelling closes it with a null result, so callers must check for
 * null.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.Services.Navigation;

namespace Eltaria.Mobile.Core.ViewModels.Channels;

public class ChannelsCategoriesPopupViewModel : BaseViewModel<ChannelsCategoriesPopupViewModel.Navigation,
    ChannelsCategoriesPopupViewModel.Result>
{
    private ICollection<ChannelSdo> _channels = new List<ChannelSdo>();
    public ICollection<ChannelSdo> Channels
    {
        get => _channels;
        set
        {
            _channels = value;
            RaisePropertyChanged(() => Channels);
        }
    }

    /// <summary>
    /// Unlike the channel lists, Categories and SelectedCategories start as null until PrepareImpl
    /// assigns them.
    /// </summary>
    private ICollection<CategoryLightSdo> _categories;
    public ICollection<CategoryLightSdo> Categories
    {
        get => _categories;
        set
        {
            _categories = value;
            RaisePropertyChanged(() => Categories);
        }
    }
    
    private ICollection<ChannelSdo> _selectedChannels = new List<ChannelSdo>();
    public ICollection<ChannelSdo> SelectedChannels
    {
        get => _selectedChannels;
        set
        {
            _selectedChannels = value;
            RaisePropertyChanged(() => SelectedChannels);
        }
    }
    
    private ICollection<CategoryLightSdo> _selectedCategories;
    public ICollection<CategoryLightSdo> SelectedCategories
    {
        get => _selectedCategories;
        set
        {
            _selectedCategories = value;
            RaisePropertyChanged(() => SelectedCategories);
        }
    }

    private PopupType _type;
    public PopupType Type
    {
        get => _type;
        set
        {
            _type = value;
            RaisePropertyChanged(() => Type);
        }
    }

    /// <summary>
    /// Assigns the caller's collection instances rather than copies, so any edits to the selected
    /// lists also show up in the collections held by the Navigation object.
    /// </summary>
    protected override void PrepareImpl(Navigation parameter)
    {
        Channels = parameter.Channels;
        Categories = parameter.Categories;
        SelectedChannels = parameter.SelectedChannels;
        SelectedCategories = parameter.SelectedCategories;
        Type = parameter.Type;
    }

    public IMvxAsyncCommand ConfirmSelectionCommand => new MvxAsyncCommand(DoConfirmSelection);

    public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(DoCancel);

    private async Task DoCancel()
    {
        // A null result tells the caller that nothing was confirmed.
        await NavigationService.Instance.Close<Result>(this, null);
    }

    /// <summary>
    /// For PopupType.Channels the result carries SelectedChannels and a null category list; for
    /// Categories it is the reverse.
    /// </summary>
    private async Task DoConfirmSelection()
    {
        var result = Type == PopupType.Channels
            ? new Result(SelectedChannels, null)
            : new Result(null, SelectedCategories);
        
        await NavigationService.Instance.Close(this, result);
    }

    public class Navigation
    {
        public ICollection<ChannelSdo> Channels { get; set; }
        
        public ICollection<CategoryLightSdo> Categories { get; set; }
        
        public ICollection<ChannelSdo> SelectedChannels { get; set; }
        
        public ICollection<CategoryLightSdo> SelectedCategories { get; set; }
        
        public PopupType Type { get; set; }

        /// <summary>
        /// The constructor takes channels, selectedChannels, categories, selectedCategories, which
        /// differs from the property order, so callers must match arguments by position.
        /// </summary>
        public Navigation(ICollection<ChannelSdo> channels, ICollection<ChannelSdo> selectedChannels, 
            ICollection<CategoryLightSdo> categories, ICollection<CategoryLightSdo> selectedCategories, 
            PopupType type)
        {
            Channels = channels;
            Categories = categories;
            SelectedCategories = selectedCategories;
            SelectedChannels = selectedChannels;
            Type = type;
        }
    }

    /// <summary>
    /// Either list may be null; which one is set depends on the popup Type at confirmation.
    /// </summary>
    public class Result
    {
        public ICollection<ChannelSdo> SelectedChannels { get; set; }
        
        public ICollection<CategoryLightSdo> SelectedCategories { get; set; }

        public Result(ICollection<ChannelSdo> selectedChannels, ICollection<CategoryLightSdo> selectedCategories)
        {
            SelectedCategories = selectedCategories;
            SelectedChannels = selectedChannels;
        }
    }

    /// <summary>
    /// Chooses which list the popup edits and which half of Result gets filled.
    /// </summary>
    public enum PopupType
    {
        Channels,
        Categories
    }
}
