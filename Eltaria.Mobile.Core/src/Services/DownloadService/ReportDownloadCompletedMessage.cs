/*
 * MvvmCross messenger message that carries a file path, settable after construction, with its
 * sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Services.DownloadService
{
    public class ReportDownloadCompletedMessage : MvxMessage
    {
        public ReportDownloadCompletedMessage(object sender, string filePath) : base(sender)
        {
            FilePath = filePath;
        }

        public string FilePath { get; set; }
    }
}
