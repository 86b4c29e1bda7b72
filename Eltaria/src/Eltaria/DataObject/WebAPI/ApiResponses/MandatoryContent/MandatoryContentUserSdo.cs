/*
 * User list row extended with whether the user has read the content and a nullable read date.
 */
using System;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MandatoryContent
{
    public class MandatoryContentUserSdo : UserListItemSdo
    {
        public MandatoryContentUserSdo()
        {

        }

        public bool HasRead { get; set; }

        public Nullable<DateTime> ReadDate { get; set; }
    }
}
