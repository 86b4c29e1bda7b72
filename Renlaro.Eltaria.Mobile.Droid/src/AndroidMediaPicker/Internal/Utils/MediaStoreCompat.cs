using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Utils
{
    /// <summary>
    /// Takes a photo with the device's camera app into a new file of the capture strategy's
    /// directory, shared to the camera through the strategy's file provider authority.
    /// CurrentPhotoUri and CurrentPhotoPath tell where the last capture went.
    /// </summary>
    public class MediaStoreCompat
    {
        private readonly WeakReference<Activity> _activity;
        private CaptureStrategy _captureStrategy;

        public MediaStoreCompat(Activity activity)
        {
            _activity = new WeakReference<Activity>(activity);
        }

        public Android.Net.Uri CurrentPhotoUri { get; private set; }

        public string CurrentPhotoPath { get; private set; }

        public void SetCaptureStrategy(CaptureStrategy strategy)
        {
            _captureStrategy = strategy;
        }

        /// <summary>
        /// Does nothing when no camera app answers, the activity is gone or no file can be made.
        /// </summary>
        public void DispatchCaptureIntent(Context context, int requestCode)
        {
            var captureIntent = new Intent(MediaStore.ActionImageCapture);
            if (captureIntent.ResolveActivity(context.PackageManager) == null || !_activity.TryGetTarget(out var activity))
                return;

            var photoFile = CreateImageFile(context);
            if (photoFile == null)
                return;

            CurrentPhotoPath = photoFile.AbsolutePath;
            CurrentPhotoUri = FileProvider.GetUriForFile(activity, _captureStrategy.Authority, photoFile);
            captureIntent.PutExtra(MediaStore.ExtraOutput, CurrentPhotoUri);
            captureIntent.AddFlags(ActivityFlags.GrantWriteUriPermission);
            activity.StartActivityForResult(captureIntent, requestCode);
        }

        /// <summary>
        /// A JPEG named after the time of capture, in the public pictures folder for a public
        /// strategy, else in the app's own pictures folder; the strategy's directory, if any, is a
        /// sub-folder of either.
        /// </summary>
        private Java.IO.File CreateImageFile(Context context)
        {
            var fileName = $"JPEG_{DateTime.Now:yyyyMMdd_HHmmss}.jpg";
            var storageDir = _captureStrategy.IsPublic
                ? Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures)
                : context.GetExternalFilesDir(Android.OS.Environment.DirectoryPictures);
            if (storageDir == null)
                return null;
            if (!string.IsNullOrEmpty(_captureStrategy.Directory))
                storageDir = new Java.IO.File(storageDir, _captureStrategy.Directory);
            if (!storageDir.Exists())
                storageDir.Mkdirs();
            return new Java.IO.File(storageDir, fileName);
        }
    }
}
