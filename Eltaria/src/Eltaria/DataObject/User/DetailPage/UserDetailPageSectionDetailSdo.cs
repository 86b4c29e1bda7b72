/*
 * Abstract base for detail-type sections, adding nothing to UserDetailPageSectionSdo.
 */
namespace Eltaria.DataObject.User.DetailPage
{
    public abstract class UserDetailPageSectionDetailSdo : UserDetailPageSectionSdo
    {
        protected UserDetailPageSectionDetailSdo() : base()
        {
        }
    }
}
