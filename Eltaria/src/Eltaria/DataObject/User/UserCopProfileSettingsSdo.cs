namespace Eltaria.DataObject.User
{
    /// <summary>
    /// What a member of the company may show on their profile.
    /// </summary>
    public class UserCopProfileSettingsSdo
    {
        /// <summary>
        /// Posts the member has read are marked as read on the wall.
        /// </summary>
        public bool MarkReadPost { get; set; }
    }
}
