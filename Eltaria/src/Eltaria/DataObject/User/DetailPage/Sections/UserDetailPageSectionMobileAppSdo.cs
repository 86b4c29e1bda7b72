/*
 * Mobile app section of a user detail page, wrapping one mobile app info object under the
 * MobileApp key.
 */
using Eltaria.DataObject.Mobile;

namespace Eltaria.DataObject.User.DetailPage.Sections
{
    public class UserDetailPageSectionMobileAppSdo
        : UserDetailPageSectionSdo
    {
        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.MobileApp;
        public MobileAppInfosSdo Infos { get; set; }
    }
}
