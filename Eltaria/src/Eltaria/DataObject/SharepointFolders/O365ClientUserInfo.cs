/*
 * User details for a Microsoft 365 client. Email and PhotoUrl default to empty strings instead of
 * null, while the other fields stay null until set.
 */
namespace Eltaria.DataObject.SharepointFolders
{
    public class O365ClientUserInfo
    {
        public string UserId { set; get; }
        public string Username { set; get; }
        public string CompanyName { set; get; }
        public string City { set; get; }
        public string Email { set; get; } = string.Empty;
        public string PhotoUrl { set; get; } = string.Empty;
    }
}
