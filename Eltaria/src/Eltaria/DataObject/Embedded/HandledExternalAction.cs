/*
 * Five actions; None is 0 and Slider is 4.
 */
namespace Eltaria.DataObject.Embedded
{
    public enum HandledExternalAction
    {
        None,
        ShareMail,
        ViewPost,
        InvitationValidate,
        Slider
    }
}
