/*
 * Share daily limit and scoring. A new form item starts with DailyLimits null and Scoring 0.
 */
namespace Eltaria.DataObject.ShareCMS
{
    public class ShareCmsShareParamsSdo
    {
        public ShareCmsShareParamsSdo()
        {

        }

        public static ShareCmsShareParamsSdo AddFormNewItem() => new ShareCmsShareParamsSdo()
        {
            DailyLimits = null,
            Scoring = 0
        };

        public int? DailyLimits { get; set; }
        public int Scoring { get; set; }
    }
}
