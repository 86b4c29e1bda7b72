/*
 * Carries the information needed to view a post as an ExternalActivationUtils.ViewPostInfo. The
 * private constructor makes callers pass it.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.Services.ExternalActivation;

namespace Eltaria.Mobile.Core.Messenging
{
    public class ViewPostMessage : MvxMessage
    {
        private ViewPostMessage(object sender) : base(sender)
        {
        }

        public ViewPostMessage(object sender, ExternalActivationUtils.ViewPostInfo viewPostInfos) : this(sender)
        {
            ViewPostInfos = viewPostInfos;
        }

        public ExternalActivationUtils.ViewPostInfo ViewPostInfos { get; set; }
    }
}
