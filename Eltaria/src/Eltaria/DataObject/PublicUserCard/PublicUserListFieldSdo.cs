/*
 * Columns of the public user list with Display names; UserName is labelled Name and AdminName is
 * labelled Admin, and values run from Status 0 to AdminName 3.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.PublicUserCard
{
    public enum PublicUserListFieldSdo
    {
        [Display(Name = "Status")]
        Status,

        [Display(Name = "Name")]
        UserName,

        [Display(Name = "Last_modified_date")]
        LastUpdate,

        [Display(Name = "Admin")]
        AdminName
    }
}
