/*
 * Outcomes of an admin action on content; None, being zero, is the default value.
 */
namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminContent
{
    public enum AdminContentActionState
    {
        None,
        Canceled,
        Published,
        Refused,
    }
}
