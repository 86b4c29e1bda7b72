/*
 * Helpers on an Android Context that check and request storage and audio permissions, and pick a
 * browser that supports Custom Tabs. The three tab openers (OpenCustomTab, OpenUrlCustomTab,
 * OpenVideoCustomTab) each call GetCustomTabsPackageName first and use a fallback when it returns
 * null. OpenUrlCustomTab first tries to turn web-root URLs into in-app navigation and only then
 * opens a browser. Before launching, the openers store the calling context's type name and any
 * authentication parameters in static fields on SplashScreen and OAuthService.
 * DownloadExternalMedia copies a content or remote URI into the cache directory. The last two
 * methods read media metadata through content-resolver cursors, reading columns with TryGetString
 * and TryGetLong.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Media;
using Android.OS;
using Android.Views;
using AndroidX.Browser.CustomTabs;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using Renlaro.Eltaria.Mobile.Droid.Authentication;
using Renlaro.Eltaria.Mobile.Droid.FallbackAuthentication;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Permissions;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Authentication;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Challenges;
using Eltaria.Mobile.Core.ViewModels.DocumentRepository;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.SMC;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using Eltaria.DataObject.Post;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    /// <summary>
    ///     Context extension class
    /// </summary>
    public static class ContextExtensions
    {
        #region Implemented methods

        /// <summary>
        /// How many pixels make one density-independent pixel on this screen.
        /// </summary>
        public static float GetDensity(this Context context)
        {
            // Density is the factor from dp to px: with a density of 2.0, 10 dp is drawn as 20 px.
            return context.Resources.DisplayMetrics.Density;
        }

        /// <summary>
        ///     Check if app have storage permissions
        /// </summary>
        /// <param name="context">Application context</param>
        /// <returns>Storage permission statement</returns>
        public static bool IsStoragePermissionGranted(this Context context)
        {
            try
            {
                // Runtime permissions exist only from API 23; below that, manifest permissions are
                // granted at install time, which is why older versions fall through to true.
                if ((int)Build.VERSION.SdkInt >= 23)
                {
                    return context.CheckSelfPermission(Manifest.Permission.WriteExternalStorage) == Permission.Granted;
                }

                return true;
            }
            catch (Exception e)
            {
                // Any failure during the check is logged and reported as not granted, so callers
                // will then go on to ask for the permission.
                AppLogger.Instance.TrackException(e);
                return false;
            }
        }


        /// <summary>
        ///     Check if app have record audio permissions
        /// </summary>
        /// <param name="context">Application context</param>
        /// <returns>Record audio permission statement</returns>
        public static bool IsRecordPermissionGranted(this Context context)
        {
            try
            {
                // Same API 23 rule as the storage check: older versions report the permission as
                // granted.
                if ((int)Build.VERSION.SdkInt >= 23)
                {
                    return context.CheckSelfPermission(Manifest.Permission.RecordAudio) == Permission.Granted;
                }

                return true;
            }
            catch (Exception e)
            {
                // A failed check counts as not granted.
                AppLogger.Instance.TrackException(e);
                return false;
            }
        }


        /// <summary>
        ///     Request to grant droid storage permission
        /// </summary>
        /// <param name="context">Application context</param>
        public static void RequestStoragePermission(this Context context,
            RequestPermissionOrigin origin, Activity activity = null)
        {
            // The system permission dialog needs an activity, so when none is passed the top
            // activity tracked by AndroidService is used.
            var currentActivity = activity ?? AndroidService.Instance.CurrentTopActivity.Activity;
            var permissions = new[] { Manifest.Permission.WriteExternalStorage };
            // The origin is written to a static field before the request is sent; each request
            // overwrites it, so only the latest origin is kept while the answer is pending.
            SplashScreen.CurrentRequestPermissionOrigin = origin;
            // The result is not returned here: Android delivers it later to the activity's
            // permission-result callback, tagged with this request code.
            ActivityCompat.RequestPermissions(currentActivity, permissions, (int)RequestPermissionCode.WriteExternalStorage);
        }

        /// <summary>
        ///     Request to grant droid record audio permission
        /// </summary>
        /// <param name="context">Application context</param>
        public static void RequestRecordPermission(this Context context,
            RequestPermissionOrigin origin, Activity activity = null)
        {
            // Same activity fallback as the storage request.
            var currentActivity = activity ?? AndroidService.Instance.CurrentTopActivity.Activity;
            var permissions = new[] { Manifest.Permission.RecordAudio };
            // The shared origin field is overwritten here too, so a storage request and an audio
            // request in flight together leave only the later origin.
            SplashScreen.CurrentRequestPermissionOrigin = origin;
            ActivityCompat.RequestPermissions(currentActivity, permissions, (int)RequestPermissionCode.RecordAudio);
        }

        /// <summary>
        ///     Check if an android application is available
        /// </summary>
        /// <param name="ctx">Application context</param>
        /// <param name="package">Package name</param>
        /// <returns>Application availability</returns>
        public static bool IsApplicationAvailable(this Context ctx, string package)
        {
            try
            {
                // GetApplicationInfo throws when the package is not installed; that case, like any
                // other error, ends in the catch and gives false. An installed but disabled app
                // also gives false through Enabled.
                return ctx.PackageManager.GetApplicationInfo(package, 0).Enabled;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return false;
            }
        }

        /// <summary>
        ///     Gets the package name of the prefered browser for custom tabs
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static string GetCustomTabsPackageName(this Context context)
        {
            // Get all browser activities that can handle a VIEW intent
            var viewIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://www.workplace.example"));

            // MatchAll also returns activities that are not the default handler, so every app able
            // to view a web URL is a candidate, not just the user's default browser.
            var activities = context.PackageManager.QueryIntentActivities(viewIntent, PackageInfoFlags.MatchAll);

            // Return null if no activities are returned
            if (activities == null || !activities.Any())
            {
                // No app can view web URLs at all. Null is the signal every caller treats as "use
                // the fallback path".
                return null;
            }

            // Get the activities packages as a list
            var duplicatePackageList = activities.Select(b => b.ActivityInfo.PackageName).ToList();

            // Keep only the packages supporting custom tabs
            var packageList = new List<string>();

            // A package with several matching activities appears more than once here, and so also
            // in packageList. That does not change which package is chosen.
            foreach (var package in duplicatePackageList)
            {
                var servIntent = new Intent();
                // This action is the one a Custom Tabs service declares. ResolveService returns
                // null for a browser that does not expose it.
                servIntent.SetAction("android.support.customtabs.action.CustomTabsService");
                servIntent.SetPackage(package);

                if (context.PackageManager.ResolveService(servIntent, 0) != null)
                {
                    packageList.Add(package);
                }
            }

            // This fixed package wins whenever it supports Custom Tabs, wherever it sits in the
            // query order. For example, the query gives [A, B, fixed] and A has no service:
            // packageList is [B, fixed] and the result is the fixed package.
            if (packageList.Contains("com.android.chrome"))
            {
                return "com.android.chrome";
            }

            // Return the first available browser package that can handle custom tabs
            if (packageList.Count > 0)
            {
                // Otherwise the first supporting package in query order is used. For example,
                // query [A, B] with only B supporting gives B.
                return packageList[0];
            }

            // Browsers exist, but none of them supports Custom Tabs.
            return null;
        }


        /// <summary>
        ///     Open custom tab
        /// </summary>
        /// <param name="context"></param>
        public static void OpenCustomTab(this Context context, AuthenticationParameters parameters,
            Action afterSuccessAction)
        {
            // The full type name of the calling context is stored on SplashScreen before the app
            // hands control to a browser.
            SplashScreen.CurrentLoginActivity = context.GetType().FullName;
            var packageName = context.GetCustomTabsPackageName();

            // No suitable Custom Tab browser packages could be located, thus fallback to old logic
            if (packageName == null)
            {
                // In both branches the parameters are stored on OAuthService before anything is
                // launched.
                OAuthService.Instance.CurrentAuthenticationParameters = parameters;
                // The fallback starts the in-app web authenticator through LaunchUrlFallback. Only
                // this branch passes afterSuccessAction on.
                context.LaunchUrlFallback(parameters, afterSuccessAction);
            }
            else
            {
                var customTabsConnection = new EltariaCustomTabsServiceConnection();

                var customTabsIntent = new CustomTabsIntent.Builder()
                    .Build();
                OAuthService.Instance.CurrentAuthenticationParameters = parameters;
                // enables the share action
                if ((int)Build.VERSION.SdkInt >= 22)
                {
                    customTabsIntent.Intent.PutExtra(Intent.ExtraReferrer, Android.Net.Uri.Parse("android-app://" + context.PackageName));
                }

                // Pinning the intent to the chosen package skips the system chooser. It also
                // ensures that the browser probed for a Custom Tabs service is the one that opens.
                customTabsIntent.Intent.SetPackage(packageName);
                // The authentication URI is passed as a string and re-parsed into an Android Uri.
                customTabsIntent.LaunchUrl(context, Android.Net.Uri.Parse(parameters.CallingUri.ToString()));
                // The service is bound after the launch, through the application context, so the
                // binding is not tied to the calling activity. Each call creates a new connection
                // object.
                CustomTabsClient.BindCustomTabsService(context.ApplicationContext, packageName, customTabsConnection);
            }
        }

        /// <summary>
        ///     Open the given url in a customs tab
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="url">Url to open</param>
        /// <returns>the given url was opened or not</returns>
        public static bool OpenUrlCustomTab(this Context context, string url)
        {
            try
            {
                #region Deeplink management

                // URLs under the web root are first tried as deep links. A recognised type returns
                // without opening a browser. Any other web-root URL falls through to the browser
                // section below.
                if (url.Contains(GlobalConfiguration.WebRootUrl))
                {
                    var type = ExternalActivationUtils.GetActivationType(url);

                    if (type == ExternalActivationUtils.ActivationType.ViewPost)
                    {
                        // Like every deep-link type below, the URL is lowercased before it is
                        // parsed.
                        var urlLower = url.ToLowerInvariant();
                        // The parse runs on the thread pool and is waited on, so this method stays
                        // synchronous.
                        var viewPostInfos = Task.Run(() => ExternalActivationUtils.GetViewPostInfos(urlLower)).Result;

                        var postTask = Task.Run(() =>
                            PostService.Instance.GetByIdAsync(viewPostInfos.PostId, CancellationToken.None));

                        if (postTask != null)
                        {
                            // Result blocks until the post is fetched. If the fetch fails, the
                            // exception reaches the outer catch and the method returns false.
                            var post = postTask.Result;

                            // Showing the detail is started on the thread pool and not waited for.
                            // True is returned once the work is scheduled.
                            Task.Run(() =>
                                PostDetailService.Instance.ShowDetail(
                                    PostDetailNavigation.Create(new global::Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels.PostMoblockViewModel(post, null, null), new BookmarkViewModel(post)),
                                    null, false, CancellationToken.None));
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (type == ExternalActivationUtils.ActivationType.Channel)
                    {
                        var channelInfos = ExternalActivationUtils.GetChannelInfos(url.ToLowerInvariant());
                        // Channel loading is requested through a messenger publish rather than a
                        // direct navigation; the receivers of LoadChannelMessage do the work.
                        EltariaMvxMessenger.Instance.Publish(new LoadChannelMessage(context, channelInfos.Id));
                        return true;
                    }

                    if (type == ExternalActivationUtils.ActivationType.ChallengeDetail)
                    {
                        var challengeInfos = ExternalActivationUtils.GetChallengeInfo(url.ToLowerInvariant());

                        // Navigates straight to the challenge detail, with the id taken from the
                        // URL.
                        NavigationService.Instance.Navigate<ChallengeDetailViewModel,
                            ChallengeDetailViewModel.Navigation>(
                            new ChallengeDetailViewModel.Navigation { ChallengeId = challengeInfos.Id });
                        return true;
                    }

                    if (type == ExternalActivationUtils.ActivationType.SMC)
                    {
                        var smcInfos = ExternalActivationUtils.GetSMCInfo(url.ToLowerInvariant());

                        // The SMC screen is opened with the id parsed from the URL as its project
                        // id.
                        NavigationService.Instance.Navigate<SMCViewModel, SMCViewModel.SMCNavigation>(
                            new SMCViewModel.SMCNavigation { ProjectId = smcInfos.Id });
                        return true;
                    }

                    if (type == ExternalActivationUtils.ActivationType.MediaDrive)
                    {
                        var mediaDriveInfos = ExternalActivationUtils.GetMediaDriveInfos(url.ToLowerInvariant());

                        // A media-drive link opens only when it parses and belongs to the company
                        // currently selected in the app.
                        if (mediaDriveInfos != null &&
                            EltariaApp.Instance.CurrentCompany.Id == mediaDriveInfos.Company.Id)
                        {
                            NavigationService.Instance.Navigate<DocumentRepositoryViewModel,
                                DocumentRepositoryViewModel.Navigation>(
                                new DocumentRepositoryViewModel.Navigation(mediaDriveInfos.Id));
                            return true;
                        }
                        // A media-drive link that cannot be shown returns false and is not opened
                        // in a browser either.
                        return false;
                    }
                }
                #endregion

                #region Browser
                // From here the URL is handled like an external link, with the same SplashScreen
                // bookkeeping as OpenCustomTab.
                SplashScreen.CurrentLoginActivity = context.GetType().FullName;
                var packageName = context.GetCustomTabsPackageName();
                // Custom tabs is inactive
                if (packageName == null)
                {
                    try
                    {
                        // Without Custom Tabs, the URL goes to the Xamarin.Essentials browser
                        // launcher. The returned task is not awaited.
                        Xamarin.Essentials.Browser.OpenAsync(url);
                    }
                    catch (Exception e)
                    {
                        // The URL is logged with the exception so the failing link can be
                        // identified.
                        AppLogger.Instance.TrackException(e, new Dictionary<string, string> {{ "url", url }});
                        return false;
                    }

                    return true;
                }
                else
                {
                    var customTabsConnection = new EltariaCustomTabsServiceConnection();

                    var customTabsIntent = new CustomTabsIntent.Builder()
                        .Build();

                    // enables the share action
                    if ((int)Build.VERSION.SdkInt >= 22)
                    {
                        // The same referrer extra as in OpenCustomTab, with the same API 22
                        // condition.
                        customTabsIntent.Intent.PutExtra(Intent.ExtraReferrer, Android.Net.Uri.Parse("android-app://" + context.PackageName));
                    }

                    customTabsIntent.Intent.SetPackage(packageName);
                    // The URL string is parsed directly into an Android Uri and launched in the
                    // pinned browser.
                    customTabsIntent.LaunchUrl(context, Android.Net.Uri.Parse(url));
                    CustomTabsClient.BindCustomTabsService(context.ApplicationContext, packageName, customTabsConnection);
                    // True means the tab was launched, not that the page loaded.
                    return true;
                }
                #endregion
            }
            catch (Exception e)
            {
                // Any exception in either the deep-link or browser steps gives false.
                AppLogger.Instance.TrackException(e);
                return false;
            }
        }


        /// <summary>
        ///     Open the given video in a customs tab
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="video">Video to play</param>
        /// <returns>the given url was opened or not</returns>
        public static bool OpenVideoCustomTab(this Context context, EltariaMediaVideoViewModel video)
        {
            // Unlike OpenUrlCustomTab, this method has no try/catch, so exceptions reach the
            // caller.
            SplashScreen.CurrentLoginActivity = context.GetType().FullName;
            var packageName = context.GetCustomTabsPackageName();

            // Custom tabs is inactive
            if (packageName == null)
            {
                // The fallback returns true without waiting for the browser to open.
                Xamarin.Essentials.Browser.OpenAsync(video.VideoUrl);
                return true;
            }

            var customTabsConnection = new EltariaCustomTabsServiceConnection();

            var customTabsIntent = new CustomTabsIntent.Builder()
                .Build();

            // enables the share action
            if ((int)Build.VERSION.SdkInt >= 22)
            {
                customTabsIntent.Intent.PutExtra(Intent.ExtraReferrer, Android.Net.Uri.Parse("android-app://" + context.PackageName));
            }

            customTabsIntent.Intent.SetPackage(packageName);
            // The video's own URL is what opens, so playback is left to the browser.
            customTabsIntent.LaunchUrl(context, Android.Net.Uri.Parse(video.VideoUrl));
            CustomTabsClient.BindCustomTabsService(context.ApplicationContext, packageName, customTabsConnection);
            return true;
        }

        /// <summary>
        ///     Launch the fallback url
        /// </summary>
        /// <param name="context"></param>
        public static void LaunchUrlFallback(this Context context, AuthenticationParameters parameters,
            Action afterSuccessAction)
        {
            // The as cast yields null if the authenticator returned is not a
            // DroidWebAuthenticator. GetUI then builds the intent for the activity that is
            // started.
            var webAuthenticator = new WebAuthenticationBrokerService().ProceedToAuthentication(parameters, afterSuccessAction) as DroidWebAuthenticator;
            context.StartActivity(webAuthenticator.GetUI(context));
        }

        /// <summary>
        ///     Download external media (a small image coming NOT from the local storage)
        /// </summary>
        /// <param name="imageUri">Image uri</param>
        /// <returns>Local downloaded uri</returns>
        public static Android.Net.Uri DownloadExternalMedia(this Context context, Android.Net.Uri imageUri)
        {
            // A null context or URI returns null without logging.
            if (context == null || imageUri == null)
            {
                return null;
            }

            // The mime type is read before copying; it is used both for a generated file name and
            // for the cache file.
            var mimeType = imageUri.GetContentUriMimeType(context);

            var cacheFolder = context.CacheDir;

            // The cache directory is created when missing, so the file created below has a folder
            // to go into.
            if (cacheFolder != null && !cacheFolder.Exists())
            {
                cacheFolder.Mkdirs();
            }

            try
            {
                System.IO.Stream inputStream;

                if (imageUri.ToString().StartsWith("content://"))
                {
                    var imageData = context.ContentResolver.OpenInputStream(imageUri);

                    if (imageData == null)
                    {
                        // A content URI that the resolver cannot open returns null without
                        // logging.
                        return null;
                    }

                    inputStream = imageData;
                }
                else
                {
                    var javaUrl = new Java.Net.URL(imageUri.ToString());
                    inputStream = javaUrl.OpenStream();
                }

                // The source file name is kept when the URI provides one. Otherwise a time-stamped
                // name is built from the mime type.
                var filename = imageUri.GetFilename(context);

                if (filename.IsNullOrWhiteSpace())
                {
                    filename = mimeType.GenerateTimeStampedFileName();
                }

                // The target file in the cache folder comes from GetUniqueCacheFile, built from
                // the name and the mime type.
                var tempFile = filename.GetUniqueCacheFile(cacheFolder, mimeType);

                var outputStream = new Java.IO.FileOutputStream(tempFile);
                // The copy uses a 1 KB buffer. For example, a 2500-byte image is written in three
                // passes of 1024, 1024 and 452 bytes.
                var buf = new byte[1024];

                int len;
                // Read returns 0 at the end of the stream, which ends the loop.
                while ((len = inputStream.Read(buf)) > 0)
                {
                    outputStream.Write(buf, 0, len);
                }

                // Flushing and closing before the URI is built makes sure the whole file is on
                // disk when the caller reads it.
                outputStream.Flush();
                outputStream.Close();
                inputStream.Close();

                return Android.Net.Uri.FromFile(tempFile);
            }
            catch (Exception e)
            {
                // A failure in opening, reading or writing is logged, and null is returned.
                AppLogger.Instance.TrackException(e);
            }

            return null;
        }

        /// <summary>
        /// Builds one MediaInfos for each content URI whose query returns a first row. URIs with
        /// empty cursors are skipped, so the result can be shorter than the input.
        /// </summary>
        public static IEnumerable<MediaInfos> GetMediaInfosFromContentUris(this Context context, IEnumerable<Android.Net.Uri> contentUris)
        {
            var mediaInfos = new List<MediaInfos>();

            foreach (var contentUri in contentUris.Safe())
            {
                // The resolver's mime type decides whether dimensions come from the video metadata
                // retriever or from cursor columns.
                var mimeType = context.ContentResolver.GetType(contentUri);

                // A null projection asks for every column. The returned names are passed to the
                // TryGet helpers so that missing columns give defaults instead of exceptions.
                var returnCursor = context.ContentResolver.Query(contentUri, null, null, null, null);
                var columns = returnCursor.GetColumnNames();

                if (returnCursor.MoveToFirst())
                {
                    var fileName = returnCursor.TryGetString(columns, "_display_name", string.Empty);
                    // The size defaults to 0 when the provider has no _size column.
                    var length = returnCursor.TryGetLong(columns, "_size", 0);

                    // For media files
                    long width;
                    long height;
                    long orientation;
                    long duration;

                    // For video, the metadata retriever is used instead of cursor columns;
                    // a missing or unreadable key gives 0.
                    if (MimeType.IsVideo(mimeType))
                    {
                        var metaDataExtractor = new MediaMetadataRetriever();
                        metaDataExtractor.SetDataSource(AndroidService.Instance.Context, contentUri);

                        long.TryParse(metaDataExtractor.ExtractMetadata(MetadataKey.VideoWidth), out width);
                        long.TryParse(metaDataExtractor.ExtractMetadata(MetadataKey.VideoHeight), out height);
                        long.TryParse(metaDataExtractor.ExtractMetadata(MetadataKey.VideoRotation), out orientation);
                        long.TryParse(metaDataExtractor.ExtractMetadata(MetadataKey.Duration), out duration);
                    }
                    else
                    {
                        // For non-video media, each missing column falls back to 0.
                        duration = returnCursor.TryGetLong(columns, "duration", 0);
                        width = returnCursor.TryGetLong(columns, "width", 0);
                        height = returnCursor.TryGetLong(columns, "height", 0);
                        orientation = returnCursor.TryGetLong(columns, "orientation", 0);
                    }

                    // With both dimensions at 0, the stream is decoded with InJustDecodeBounds,
                    // which fills OutWidth and OutHeight without allocating the bitmap's pixels.
                    if (width == 0 && height == 0)
                    {
                        var options = new Android.Graphics.BitmapFactory.Options();
                        options.InJustDecodeBounds = true;
                        var inputStream = AndroidService.Instance.Context.ContentResolver.OpenInputStream(contentUri);
                        Android.Graphics.BitmapFactory.DecodeStream(inputStream, null, options);
                        height = options.OutHeight;
                        width = options.OutWidth;

                        // The stream opened only for measuring is closed right away.
                        inputStream.Close();
                        inputStream.Dispose();
                    }

                    // scale size according to orientation
                    var newWidth = width;
                    var newHeight = height;

                    // For a rotated media item, width and height are swapped. For example,
                    // 1920x1080 with rotation 90 is reported as width 1080 and height 1920.
                    if (orientation == 90 || orientation == 270)
                    {
                        newHeight = width;
                        newWidth = height;
                    }

                    // Only the part before the first dot is kept: "holiday.photo.jpg" becomes
                    // "holiday". An empty display name gives an empty file name.
                    var fileNameOnly = fileName.Split(".");

                    // The media type and the extension are both derived from the resolver's mime
                    // type, not from the file name.
                    var mediaType = mimeType.ToMediaCenterType();

                    mediaInfos.Add(new MediaInfos
                    {
                        Height = newHeight,
                        Width = newWidth,
                        Extension = mimeType.GetExtension(),
                        Filename = fileNameOnly[0],
                        MediaType = mediaType,
                        Duration = duration,
                        Size = length,
                        OpenableData = contentUri,
                        MimeType = mimeType,
                    });

                    // The logged width and height are the values before the rotation swap.
                    AppLogger.Instance.TrackEvent(
                        nameof(GetMediaInfosFromContentUris),
                        new Dictionary<string, string>
                        {
                            {"contentUri", contentUri.ToString()},
                            {"fileName", fileNameOnly[0]},
                            {"mimeType", mimeType},
                            {"size", length.ToString()},
                            {"duration", duration.ToString()},
                            {"width", width.ToString()},
                            {"height", height.ToString()}
                        }
                    );
                }
            }

            return mediaInfos;
        }


        /// <summary>
        ///     Get media picker item from a content uri
        /// </summary>
        /// <param name="context"></param>
        /// <param name="contentUri"></param>
        /// <returns></returns>
        public static LocalMediaPickerItem GetLocalMediaPickerItemFromContentUri(this Context context,
            Android.Net.Uri contentUri)
        {
            // The projections differ by type: images ask for orientation, videos for duration.
            var videoColumns = new[] { "_id", "_display_name", "mime_type", "_size", "width", "height", "duration" };
            var imageColumns = new[]
            {
                "_id", "_display_name", "mime_type", "_size", "width", "height", "orientation"
            };

            var mimeType = context.ContentResolver.GetType(contentUri);

            // A mime type that is neither image nor video leaves an empty projection.
            var columns = new List<string>().ToArray();
            if (MimeType.IsImage(mimeType))
            {
                columns = imageColumns;
            }
            else if (MimeType.IsVideo(mimeType))
            {
                columns = videoColumns;
            }

            // The cursor holds only the requested columns, so a value outside the projection falls
            // back to its default.
            var returnCursor = context.ContentResolver.Query(contentUri, columns, null, null, null);
            var returnCursorColumns = returnCursor.GetColumnNames();

            if (returnCursor.MoveToFirst())
            {
                // A missing _id gives -1, while the other numeric fields give 0. Images therefore
                // get a duration of 0 and videos an orientation of 0.
                var id = returnCursor.TryGetLong(returnCursorColumns, "_id", -1);
                var fileName = returnCursor.TryGetString(returnCursorColumns, "_display_name", string.Empty);
                var fileSize = returnCursor.TryGetLong(returnCursorColumns, "_size", 0);
                var duration = returnCursor.TryGetLong(returnCursorColumns, "duration", 0);
                var width = returnCursor.TryGetLong(returnCursorColumns, "width", 0);
                var height = returnCursor.TryGetLong(returnCursorColumns, "height", 0);
                var orientation = returnCursor.TryGetLong(returnCursorColumns, "orientation", 0);

                // Orientation is narrowed to int for the picker item.
                return new LocalMediaPickerItem(contentUri, id, mimeType, fileSize, duration, fileName,
                    width, height, (int)orientation);
            }

            // Null means the query returned no row for this URI.
            return null;
        }

        #endregion
    }
}
