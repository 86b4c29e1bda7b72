/*
 * Carries the progress view model of a user content upload. It can also carry the id of the
 * publish message it reports on, which is null when not given.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.Services.Ugc;
using System;

namespace Eltaria.Mobile.Core.Messenging.ShareUgc
{
    public class ReportUgcCreationProgressMessage : MvxMessage
    {
        public ReportUgcCreationProgressMessage(object sender, UploadProgressViewModel reportViewModel, Guid? publishMessageId = null) : base(sender)
        {
            ReportViewModel = reportViewModel;
            PublishMessageId = publishMessageId;
        }

        public UploadProgressViewModel ReportViewModel { get; set; }

        public Guid? PublishMessageId { get; set; }
    }
}
