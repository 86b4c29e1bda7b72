namespace Eltaria.DataObject.WebAPI.ApiRequests.UserProfile
{
    /// <summary>
    /// Set user timezone request PCL
    /// </summary>
    public class SetUserTimezoneRequest
    {
        /// <summary>
        /// Id of the new timezone given either by the user or detected according to his browser. 
        /// </summary>
        public string Timezone { get; set; }
    }
}
