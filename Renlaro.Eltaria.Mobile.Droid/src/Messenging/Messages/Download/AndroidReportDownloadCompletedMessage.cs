/*
 * Messenger message that carries the identifier of a download that has completed.
 */
using MvvmCross.Plugin.Messenger;

namespace Renlaro.Eltaria.Mobile.Droid.Messenging.Messages.Download
{
    public class AndroidReportDownloadCompletedMessage : MvxMessage
    {
        public AndroidReportDownloadCompletedMessage(object sender, long downloadId) : base(sender)
        {
            DownloadId = downloadId;
        }

        public long DownloadId { get; set; }
    }
}
