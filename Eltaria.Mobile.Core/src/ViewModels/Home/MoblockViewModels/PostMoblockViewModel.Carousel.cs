namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels
{
    /// <summary>
    /// A post block is the item of the home carousels; as a carousel item its title is its post's.
    /// </summary>
    public partial class PostMoblockViewModel : IPostCarouselViewModel
    {
        string IPostCarouselViewModel.Title => Post?.Title;
    }
}
