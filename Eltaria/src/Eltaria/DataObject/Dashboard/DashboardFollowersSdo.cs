namespace Eltaria.DataObject.Dashboard
{
    /// <summary>
    /// Contains info about follower.
    /// </summary>
    public class DashboardFollowersSdo
    {
        /// <summary>
        /// Gets or sets network name.
        /// </summary>
        public string NetworkName { get; set; }

        /// <summary>
        /// Gets or sets nb followers.
        /// </summary>
        public int NbFollowers { get; set; }
    }
}
