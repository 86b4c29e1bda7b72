/*
 * Holds one key's audience counts for three channels: notifications, web newsletter and mobile
 * newsletter.
 */
using System;
namespace Eltaria.DataObject.Communciation
{
    public class UserGroupAudienceStatsSdo
    {
        public Guid Id { get; set; }
        public String Key { get; set; }
        public int NbNotif { get; set; }
        public int NbWebNewsletter { get; set; }
        public int NbMobileNewsletter { get; set; }
    }
}
