/*
 * Describes one permission scope: an optional account type, its name, and whether it grants write
 * access and has been accepted.
 */
namespace Eltaria.DataObject.Social.SocialNetwork
{
    public class ScopeInfoSdo
    {
        public UserAccountTypeSdo? UserAccountType { get; set; }
        public bool IsWritePermission { get; set; }
        public string ScopesName { get; set; }
        public bool IsAccepted { get; set; }
    }
}
