/*
 * Reports that a share worker job was cancelled.
 */
using MvvmCross.Plugin.Messenger;
using System;

namespace Eltaria.Mobile.Core.Messenging.Share
{
    public class ShareWorkerCanceledMessage : MvxMessage
    {
        public ShareWorkerCanceledMessage(object sender)
            : base(sender)
        {
        }

        /// <summary>
        /// The constructor does not set this, so it stays Guid.Empty until assigned.
        /// </summary>
        public Guid JobId { get; set; }
    }
}
