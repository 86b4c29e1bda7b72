namespace Eltaria.DataObject.Audience
{
	/// <summary>
	/// Object representing the possibilities to sort by when watching the list of audiences displayed in the filter screen
	/// </summary>
	public class AudienceListSortingSdo
	{
		/// <summary>
		/// Priority orders several sort fields when applied together.
		/// </summary>
		public AudienceListFieldSdo Field { get; set; }
		
		public bool IsDescending { get; set; }

        public int Priority { get; set; }
    }
}
