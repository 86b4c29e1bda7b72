/*
 * Members hub contract: loads members, optionally forcing a refresh, and shows or hides the filter
 * and sorting menus.
 */
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Members
{
    public interface IMembersHubViewModel
    {
        Task LoadMembers(bool forceRefresh = false);
        bool FiltersMenuVisibility { get; set; }
        bool SortingMenuVisibility { get; set; }
    }
}
