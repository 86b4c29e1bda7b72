/*
 * Groups the channels and categories offered in an admin member's UGC settings.
 */
using System.Collections.Generic;
using Eltaria.DataObject.ChannelCategory;

namespace Eltaria.DataObject.WebAPI.ApiResponses.User.Content
{
    public class AdminMemberUgcSettingsSdo
    {
        public List<AdminMemberUgcSettingsChannelSdo> AvailableChannels { get; set; }
        public List<CategoryLightSdo> AvailableCategories { get; set; }
    }
}
