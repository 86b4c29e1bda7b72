namespace Eltaria.Mobile.Core.ViewModels.Medias
{
    /// <summary>
    /// Describes a Item in a Carousel that can be focused on
    /// </summary>
    public interface IFocusableCarouselItemViewModel
    {
        /// <summary>
        /// Settable so a carousel can move focus between items.
        /// </summary>
        bool IsFocused { get; set; }
    }
}
