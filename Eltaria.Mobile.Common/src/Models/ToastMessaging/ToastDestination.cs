/*
 * Places a toast can be routed to; values are implicit from 0, so Root is the default and
 * reordering renumbers later members.
 */
namespace Eltaria.Mobile.Common.Models.ToastMessaging
{
    public enum ToastDestination
    {
        Root,
        Ugc,
        Active,
        AlwaysShow,
        Both,
        Bottom,
        DedicatedTop,
        Fragment,
        FromInsideApp,
        Home,
        LoginRegistration,
        Modal,
        Screen,
        Toast,
        Top
    }
}
