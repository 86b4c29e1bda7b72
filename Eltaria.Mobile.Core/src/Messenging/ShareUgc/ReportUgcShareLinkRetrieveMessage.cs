/*
 * Tells subscribers to start or stop the loading state while a share link is retrieved.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.ShareUgc;

public class ReportUgcShareLinkRetrieveMessage : MvxMessage
{
    public ReportUgcShareLinkRetrieveMessage(object sender, bool startLoading) : base(sender)
    {
        StartLoading = startLoading;
    }

    public bool StartLoading { get; set; }
}
