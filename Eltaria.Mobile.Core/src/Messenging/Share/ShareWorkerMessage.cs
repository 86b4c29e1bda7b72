/*
 * Reports the status of a share worker job. The constructor sets no property, so callers fill them
 * after construction, and any left out keep defaults such as Guid.Empty or 0.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Share.Video;
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.Mobile.Core.Messenging.Share
{
    public class ShareWorkerMessage : MvxMessage
    {
        public ShareWorkerMessage(object sender) : base(sender)
        {
        }

        public Guid JobId { get; set; }

        public string JobTitle { get; set; }

        public int Progress { get; set; }

        public WorkerVideoShareStateSdo State { get; set; }

        public SocialNetworkNameSdo TargetNetwork { get; set; }

        public DateTime EditDate { get; set; }
    }
}
