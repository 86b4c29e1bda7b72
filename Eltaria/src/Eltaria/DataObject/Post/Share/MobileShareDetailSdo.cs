/*
 * Mobile share detail variant that adds a moderation flag. Its Type always reports Mobile, the
 * value the converter maps back to this class.
 */
namespace Eltaria.DataObject.Post.Share
{
    public class MobileShareDetailSdo : ShareDetailSdo
    {
        public MobileShareDetailSdo()
        {
        }

        public bool ContentModerationEnabled { get; set; }

        public override ShareDetailTypeSdo Type => ShareDetailTypeSdo.Mobile;
    }
}
