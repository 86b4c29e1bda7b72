/*
 * Share detail error kinds; None is 0, so an unset value reads as None.
 */
namespace Eltaria.DataObject.Share.ShareDetail
{
    public enum ShareDetailErrorTypeSdo
    {
        None,

        ShouldShowConnect,
        
        ShouldShowReConnect,
        
        DailyLimitReached,
        
        GoogleMyBusinessRefreshToken
    }
}
