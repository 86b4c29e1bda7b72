using Eltaria.DataObject.Post;

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels
{
    /// <summary>
    /// Exposes the selected post of a carousel, settable so the carousel can change it.
    /// </summary>
    public interface ICarouselViewModel
    {
        /// <summary>
        /// Gets /Sets the Current (selected) Post, independent of Multimedia or not
        /// </summary>
        EltariaPostSdo CurrentPost { get; set; }
    }
}
