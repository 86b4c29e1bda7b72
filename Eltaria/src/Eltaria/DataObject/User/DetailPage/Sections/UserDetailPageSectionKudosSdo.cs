/*
 * Kudos section of a user detail page, listing aggregated light kudos items under the Kudos key.
 */
using Eltaria.DataObject.Kudos;

namespace Eltaria.DataObject.User.DetailPage.Sections
{
    public class UserDetailPageSectionKudosSdo
        : UserDetailPageSectionListSdo<AggregatedUserKudosLightSdo>
    {
        public override UserDetailPageSectionKeySdo UserDetailPageSectionKeySdo => UserDetailPageSectionKeySdo.Kudos;
    }
}
