/*
 * One exported whitelist row; it holds only an email.
 */
namespace Eltaria.DataObject.WhiteListedUsers
{
    public class WhiteListedUserExportItemSdo
    {
        public string Email { get; set; }
    }
}
