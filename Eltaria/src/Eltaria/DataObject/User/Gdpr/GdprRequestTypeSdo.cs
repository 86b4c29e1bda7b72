/*
 * The two GDPR request kinds: data download 0 and account deletion 1.
 */
namespace Eltaria.DataObject.User.Gdpr
{
    public enum GdprRequestTypeSdo
    {
        DownloadData = 0,
        DeleteAccount = 1
    }
}
