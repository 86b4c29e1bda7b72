/*
 * Contract for an item with a selected flag and a selecting-mode flag.
 */
namespace Eltaria.Mobile.Core.ViewModels
{
    public interface ISelectableViewModel
    {
        bool IsSelected { get; set; }

        bool IsSelecting { get; set; }
    }
}
