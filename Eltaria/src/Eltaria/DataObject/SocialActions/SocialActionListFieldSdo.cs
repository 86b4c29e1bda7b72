/*
 * Social action list columns with Display names; ActionDate, value 2, is labelled with a date key.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.SocialActions
{
    public enum SocialActionListFieldSdo
    {
        [Display(Name = "Post_Str")]
        TargetedSocialNetworkName,

        [Display(Name = "UserName")]
        TargetedAccount,

        [Display(Name = "Social_Activities_Ui_Action_Name_Date")]
        ActionDate
    }
}
