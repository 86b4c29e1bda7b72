/*
 * Names the four kinds of user-generated content that publishing distinguishes.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.ShareUgc
{
    public enum UgcPublishType
    {
        media,
        link,
        idea,
        quickpoll
    }
}
