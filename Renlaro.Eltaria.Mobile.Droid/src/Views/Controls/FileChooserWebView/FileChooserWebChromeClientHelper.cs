/*
 * Turns a file chooser activity result into the picked URIs. It tries the platform's ParseResult
 * first. Only when that returns null does it collect the URI of every ClipData item, for example
 * three items give an array of three.
 */
using Android.App;
using Android.Net;
using Uri = Android.Net.Uri;
using Android.Webkit;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.FileChooserWebView
{
    public class FileChooserWebChromeClientHelper
    {
        public static Uri[] GetFileChooserResults(FileChooserMessage message)
        {
            var results = WebChromeClient.FileChooserParams.ParseResult((int)message.ResultCode, message.Intent);
            if (results == null)
            {
                // With no ClipData or zero items the result stays null. The intent must be
                // non-null, which the caller checks.
                if(message.Intent.ClipData!=null && message.Intent.ClipData.ItemCount >0)
                {
                    results = new Uri[message.Intent.ClipData.ItemCount];
                    for (int iUri = 0; iUri < message.Intent.ClipData.ItemCount; iUri++)
                    {
                        results[iUri] = message.Intent.ClipData.GetItemAt(iUri).Uri;
                    }
                }

            }

            return results;
        }
    }
}
