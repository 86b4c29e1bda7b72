namespace Eltaria.DataObject.WebAPI.ApiRequests.Yammer
{
    /// <summary>
    /// Assign Yammer group to Eltaria
    /// </summary>
    public class YammerSetGroupRequest
    {
        /// <summary>
        /// The ID of the Yammer group to assign
        /// </summary>
        public long GroupId { get; set; }
    }
}
