using System.Collections.Generic;
using Eltaria.DataObject.Automation;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Automation
{
    /// <summary>
    /// Paged workflow list. The sort list starts out empty and is applied in order.
    /// </summary>
    public class ListWorkflowRequest
    {
        /// <summary>
        /// Nombre d'items par page
        /// </summary>
        public int Count { get; set; } = 10;

        /// <summary>
        /// Page de résultat
        /// </summary>
        public int Page { get; set; } = 1;

        /// <summary>
        /// Liste et ordre de trie
        /// </summary>
        public List<AutomationListSortingSdo> SortingList { get; set; } = new List<AutomationListSortingSdo>();
    }
}
