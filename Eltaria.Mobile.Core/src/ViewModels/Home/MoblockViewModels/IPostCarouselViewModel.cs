using Eltaria.DataObject.Post;

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels
{
    /// <summary>
    /// A post shown as an item of a carousel: the carousel makes it its current post when it comes
    /// into focus, and shows its title.
    /// </summary>
    public interface IPostCarouselViewModel
    {
        EltariaPostSdo Post { get; }

        string Title { get; }
    }
}
