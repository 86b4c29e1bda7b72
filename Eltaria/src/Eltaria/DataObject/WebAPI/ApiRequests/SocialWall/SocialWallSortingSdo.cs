namespace Eltaria.DataObject.WebAPI.ApiRequests.SocialWall
{
    /// <summary>
    /// Model Filtering Rules
    /// </summary>
    public class SocialWallSortingSdo
    {
        /// <summary>
        /// Field to be sorted
        /// </summary>
        public SocialWallFieldSdo Field { get; set; }

        /// <summary>
        /// Is the sorting is descending
        /// </summary>
        public bool IsDescending { get; set; }

        /// <summary>
        /// Priority is sorting
        /// </summary>
        public int Priority { get; set; }
    }
}
