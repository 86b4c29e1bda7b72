/*
 * Account stop kinds; Error is 0, DemoOldNoActivity 3.
 */
namespace Eltaria.DataObject.SocialAccount
{
    public enum SocialAccountStopTypeSdo
    {
        Error,
        NoPost,
        NoRecentPost,
        DemoOldNoActivity
    }
}
