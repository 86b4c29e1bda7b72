namespace Eltaria.DataObject.Automation
{
	/// <summary>
	/// Object representing the possibilities to sort by when watching the list of workflows displayed in the filter screen
	/// </summary>
	public class AutomationListSortingSdo
	{
        /// <summary>
        /// Priority orders several sort fields when applied together.
        /// </summary>
        public AutomationFieldSdo Field { get; set; }

        public bool IsDescending { get; set; }

        public int Priority { get; set; }
    }
}
