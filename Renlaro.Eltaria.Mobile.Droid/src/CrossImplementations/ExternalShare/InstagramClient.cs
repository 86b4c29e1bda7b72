using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Permissions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins.ExternalShare;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ExternalShare
{
    /// <summary>
    /// Instagram takes no link: the post's image is saved to a file and handed to Instagram, its
    /// text put on the clipboard for the user to paste. Without the storage permission the share
    /// waits in CurrentInstagramShareParams until the permission result replays it.
    /// </summary>
    public class InstagramClient : IInstagramClient
    {
        const string InstagramPackage = "com.instagram.android";

        /// <summary>
        /// The share waiting for the storage permission; the root activity replays and clears it.
        /// </summary>
        public static InstagramShareParams CurrentInstagramShareParams;

        public async Task<bool> SaveAndOpenInstagram(string imageUrl, string contentText)
        {
            try
            {
                var context = AndroidService.Instance.Context;
                if (!context.IsStoragePermissionGranted())
                {
                    CurrentInstagramShareParams = new InstagramShareParams { ImageUrl = imageUrl, ContentText = contentText };
                    context.RequestStoragePermission(RequestPermissionOrigin.ShareInstagram);
                    return false;
                }

                // Glide's Get() blocks until the image is loaded, so it runs off the calling thread.
                var file = await Task.Run(() =>
                {
                    var bitmap = (Bitmap)GlideHelper
                        .WithCurrentFragmentOrDefaultContext(context)
                        .AsBitmap()
                        .Load(imageUrl)
                        .Submit()
                        .Get();

                    var imageFile = new Java.IO.File(context.ExternalCacheDir ?? context.CacheDir, $"{AndroidService.Instance.TempFilePrefix}{Guid.NewGuid()}.jpg");
                    using (var stream = new FileStream(imageFile.AbsolutePath, FileMode.Create))
                    {
                        bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
                    }

                    return imageFile;
                });

                await Clipboard.SetTextAsync(contentText);
                return Open(Android.Net.Uri.FromFile(file), "image/*");
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return false;
            }
        }

        public Task<bool> IsInstalled()
        {
            return Task.FromResult(AndroidService.Instance.Context.IsApplicationAvailable(InstagramPackage));
        }

        public Task ShareVideo(string videoPath)
        {
            Open(Android.Net.Uri.FromFile(new Java.IO.File(videoPath)), "video/*");
            return Task.CompletedTask;
        }

        bool Open(Android.Net.Uri media, string mimeType)
        {
            var intent = new Intent(Intent.ActionSend);
            intent.SetType(mimeType);
            intent.PutExtra(Intent.ExtraStream, media);
            intent.SetPackage(InstagramPackage);
            intent.AddFlags(ActivityFlags.GrantReadUriPermission);

            var activity = AndroidService.Instance.CurrentTopActivity?.Activity;
            if (activity != null)
            {
                activity.StartActivity(intent);
            }
            else
            {
                intent.AddFlags(ActivityFlags.NewTask);
                AndroidService.Instance.Context.StartActivity(intent);
            }

            return true;
        }
    }

    public class InstagramShareParams
    {
        public string ImageUrl { get; set; }

        public string ContentText { get; set; }
    }
}
