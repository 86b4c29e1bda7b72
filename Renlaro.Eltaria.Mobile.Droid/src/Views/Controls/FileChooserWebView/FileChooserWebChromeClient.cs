/*
 * Lets a page's file input open the system picker through the root activity and hands the chosen
 * URIs back to the page. OnShowFileChooser keeps the page's callback and starts the picker with
 * request code OpenFileChooser. The activity's result reaches SetFileChooserResult as a message,
 * which answers the kept callback once and then clears it.
 */
using Android.Content;
using Android.Net;
using Android.Webkit;
using Renlaro.Eltaria.Mobile.Droid.Helpers.WebChromeClients;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Controls.BindableWebView;
using Java.Lang;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.FileChooserWebView
{
    public class FileChooserWebChromeClient : BaseWebChromeClient
    {
        protected readonly Views.Activities.RootActivity _rootActivity;

        private IValueCallback _filePathCallback;

        public const int OpenFileChooser = 25;

        
        public FileChooserWebChromeClient(Views.Activities.RootActivity activity)
        {
            _rootActivity = activity;
        }

        public override bool OnShowFileChooser(global::Android.Webkit.WebView webView,
            IValueCallback filePathCallback, WebChromeClient.FileChooserParams fileChooserParams)
        {
            // Returning false without an activity tells the web view that this client will not
            // invoke the callback.
            if (_rootActivity!=null)
            {
                _filePathCallback = filePathCallback;

                var intent = fileChooserParams.CreateIntent();
                // Asks the picker to allow several files at once.
                intent.PutExtra("android.intent.extra.ALLOW_MULTIPLE", true);
                _rootActivity.StartActivityForResult(intent,OpenFileChooser);

                return true;
            }
            return false;
        }

        public void SetFileChooserResult(FileChooserMessage message)
        {
            if((int)message.ResultCode==(int) global::Android.App.Result.Ok && message.Intent!=null)
            {
                var results = FileChooserWebChromeClientHelper.GetFileChooserResults(message);
                _filePathCallback?.OnReceiveValue(results);
            }
            else
            {
                // Passing null tells the web view the choice was cancelled; this happens on any
                // non-OK result or a missing intent.
                _filePathCallback?.OnReceiveValue(null);
            }
            

            // Clearing it means a later result cannot answer a callback that was already answered.
            _filePathCallback = null;
        }

    }
}
