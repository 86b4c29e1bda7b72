/*
 * Runs as an Android AsyncTask whose background step yields an Intent, which OnPostExecute targets
 * at the Instagram package and launches, or, when that app is not installed, replaces with the
 * Play Store listing for it. Each step catches its own exceptions and logs them through AppLogger
 * rather than rethrowing. A helper resolves a content URI to a file path through two content
 * resolver queries.
 */
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Provider;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using System;
using Uri = Android.Net.Uri;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public class BitmapDownloader : AsyncTask<string, Java.Lang.Void, Intent>
    {
        protected override Intent RunInBackground(params string[] @params)
        {
            try
            {
                return null;
            }
            catch (Exception exception)
            {
                AppLogger.Instance.TrackException(exception);
            }

            return null;
        }

        protected override void OnPostExecute(Intent result)
        {
            try
            {
                // A null result means the background step produced nothing to launch, so nothing
                // is started.
                if (result == null)
                {
                    return;
                }

                // Setting the package restricts the intent to Instagram, so Android resolves it
                // there instead of offering other apps.
                result.SetPackage("com.instagram.android");

                if (AndroidService.Instance.Context.IsApplicationAvailable("com.instagram.android"))
                {
                    // Starting an activity from a Context that is not an Activity requires
                    // NewTask, so both launch paths add it.
                    result.AddFlags(ActivityFlags.NewTask);
                    AndroidService.Instance.Context.StartActivity(result);
                }
                else
                {
                    // The market: scheme opens the store app's page for the package, letting the
                    // user install Instagram.
                    AndroidService.Instance.Context.StartActivity(new Intent(Intent.ActionView, Uri.Parse("market://details?id=com.instagram.android")).AddFlags(ActivityFlags.NewTask));
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        private string GetRealPathFromUri(Context context, Uri contentUri)
        {
            try
            {
                // The first column of the first row is taken as an image id, then looked up in the
                // external images store to read its "_data" file path; an empty cursor or missing
                // column throws and ends in the null return below.
                var uriCursor = context.ContentResolver.Query(contentUri, null, null, null, null);
                uriCursor.MoveToFirst();
                var assetName = uriCursor.GetString(0);
                uriCursor.Close();

                var cursor = context.ContentResolver.Query(MediaStore.Images.Media.ExternalContentUri, null,
                    "_id = ? ", new[] { assetName }, null);
                cursor.MoveToFirst();
                var path = cursor.GetString(cursor.GetColumnIndex("_data"));
                cursor.Close();

                return path;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return null;
            }
        }
    }
}
