/*
 * Receives the system download-complete broadcast and republishes the finished download's id on
 * the app messenger as an AndroidReportDownloadCompletedMessage.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages.Download;
using Eltaria.Mobile.Core.Messenging;

namespace Renlaro.Eltaria.Mobile.Droid.BroadcastReceivers
{
    [BroadcastReceiver(Name = "renlaro.eltaria.mobile.droid.broadcastreceivers.DownloadCompleteReceiver", Enabled = true, Exported = false)]
    [IntentFilter(new[] { DownloadManager.ActionDownloadComplete })]
    public class DownloadCompleteReceiver: BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            // The key is the string value of DownloadManager's download-id extra. If the extra is
            // missing, the read returns -1 and the intent is dropped without publishing.
            long reference = intent.GetLongExtra("extra_download_id",-1);
            if (-1 != reference)
                EltariaMvxMessenger.Instance.Publish<AndroidReportDownloadCompletedMessage>(new AndroidReportDownloadCompletedMessage(this, reference));
        }
    }
}
