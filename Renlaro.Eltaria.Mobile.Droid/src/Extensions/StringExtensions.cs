/*
 * String helpers for the Android layer. They resolve resource names to generated Resource ids by
 * reflection, map MIME types to extensions, media kinds and unique cache file names, and translate
 * menu entry keys to icons, view ids and titles. The resource lookups log the failure and return a
 * sentinel instead of throwing. The menu helpers share the MenuNavigationId constants so that
 * key-to-id and id-to-key stay inverse. GetUniqueCacheFile relies on FileExistsPattern and
 * GenerateTimeStampedFileName, which in turn uses GetExtension.
 */
using System;
using System.Globalization;
using Android.Webkit;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Java.IO;
using File = Java.IO.File;
using Java.Util.Regex;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class StringExtensions
    {
        public static int ToDrawableResourceId(this string id)
        {
            // Looks up a public static field named id on the generated Resource.Drawable class. A
            // missing name makes GetField return null, so GetValue throws; the catch logs this and
            // returns int.MinValue as a not-found marker.
            try
            {
                var res = typeof(Resource.Drawable);
                var value = res.GetField(id).GetValue(null);
                return (int) value;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return int.MinValue;
            }
        }

        public static int ToResourceId(this string id)
        {
            try
            {
                // Same reflection lookup as ToDrawableResourceId, against Resource.Id, with
                // int.MinValue when not found.
                var res = typeof(Resource.Id);
                var value = res.GetField(id).GetValue(null);
                return (int) value;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return int.MinValue;
            }
        }

        public static int ToColorResourceId(this string id)
        {
            try
            {
                var res = typeof(Resource.Color);
                var value = res.GetField(id).GetValue(null);
                return (int) value;
            }
            catch (Exception e)
            {
                // Unlike the other lookups, an unknown colour name falls back to color_app_blue,
                // so callers such as ToColor still get a real colour resource.
                AppLogger.Instance.TrackException($"The color {id} does not exists", e);
                return Resource.Color.color_app_blue;
            }
        }

        /// <summary>
        /// The icon of a file from its extension, leading dot included and case as sent (".pdf");
        /// an unknown extension gets the generic file icon.
        /// </summary>
        public static int ExtensionToResourceId(this string extension)
        {
            switch (extension)
            {
                case ".txt": return Resource.Mipmap.txtImage;
                case ".doc": return Resource.Mipmap.docImage;
                case ".html": return Resource.Mipmap.htmlImage;
                case ".jpg": return Resource.Mipmap.jpgImage;
                case ".pdf": return Resource.Mipmap.pdfImage;
                case ".png": return Resource.Mipmap.pngImage;
                case ".ppt": return Resource.Mipmap.pptImage;
                case ".xls": return Resource.Mipmap.xlsImage;
                case ".zip": return Resource.Mipmap.zipImage;
                default: return Resource.Mipmap.fileImage;
            }
        }

        public static Android.Text.ISpanned FromHtml(this string html)
        {
            // A null string becomes empty spanned text instead of reaching Html.FromHtml.
            return Android.Text.Html.FromHtml(html ?? string.Empty, Android.Text.FromHtmlOptions.ModeLegacy);
        }

        public static int ToXmlResourceId(this string id)
        {
            try
            {
                // Same lookup against Resource.Xml, with int.MinValue when not found.
                var res = typeof(Resource.Xml);
                var value = res.GetField(id).GetValue(null);
                return (int) value;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return int.MinValue;
            }
        }

        public static Android.Graphics.Color ToColor(this string colorId)
        {
            // Resolves the name through ToColorResourceId, so an unknown name yields the fallback
            // blue rather than an exception.
            var color = new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context,
                colorId.ToColorResourceId()));
            return color;
        }

        public static int ToAnimationResourceId(this string id)
        {
            try
            {
                var res = typeof(Resource.Animation);
                var value = res.GetField(id).GetValue(null);
                return (int) value;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException($"The animation {id} does not exists", e);
                // Failure here returns int.MaxValue, not int.MinValue like the other lookups, so
                // callers checking for a missing animation must test for MaxValue.
                return int.MaxValue;
            }
        }

        public static MediaCenterType ToMediaCenterType(this string mimeType)
        {
            // Video is checked first; a MIME type that is neither video nor image maps to
            // MediaCenterType.unknow.
            if (MimeType.IsVideo(mimeType))
                return MediaCenterType.video;
            if (MimeType.IsImage(mimeType))
                return MediaCenterType.picture;
            return MediaCenterType.unknow;
        }

        public static string GetExtension(this string mimeType)
        {
            // Blank input gives "" with no dot, while every other path prepends one.
            if (mimeType.IsNullOrWhiteSpace()) return "";

            var extension = MimeTypeMap.Singleton.GetExtensionFromMimeType(mimeType) ?? "";
            // When Android's MIME map has no entry, the part after the first slash is used, so
            // "image/x-foo" gives ".x-foo". A value without a slash is used whole.
            if (extension.IsNullOrWhiteSpace())
            {
                var split = mimeType.Split("/");
                extension = split.Length > 1 ? split[1] : split[0];
            }

            return "." + extension.ToLower(CultureInfo.InvariantCulture);
        }

        public static string? GetUrlMimeType(this string? urlString)
        {
            if (urlString is null)
            {
                return null;
            }

            // A missing or unknown extension ends in a null result, since the MIME map has no type
            // registered for it.
            var fileExtension = MimeTypeMap.GetFileExtensionFromUrl(urlString);
            if (fileExtension is null)
            {
                return null;
            }

            var mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(fileExtension);
            if (mimeType is null)
            {
                return null;
            }

            return mimeType;
        }

        public static string GenerateTimeStampedFileName(this string mimeType)
        {
            // Uses only the millisecond part of the current UTC time (0 to 999). At 12:00:00.437
            // with "image/png" the name is "wp-437.png".
            var fileName = $"wp-{DateTime.UtcNow.Millisecond}{GetExtension(mimeType)}";
            return fileName;
        }

        /// <summary>
        /// Returns a File in cacheDir whose name is not yet taken, renaming and retrying until
        /// Exists is false. The returned file itself is not created here.
        /// </summary>
        public static File GetUniqueCacheFile(this string fileName, File cacheDir, string mimeType)
        {
            var file = new File(cacheDir, fileName);
            while (file.Exists())
            {
                // Splits fileName into a base (group 1), an optional numeric suffix (group 3) and
                // an extension from the first dot (group 4, null when absent). Because each pass
                // rematches the new name, "photo.jpg" becomes "photo-1.jpg", then "photo-2.jpg",
                // and so on.
                var matcher = FileExistsPattern.Matcher(fileName);
                if (matcher.Matches())
                {
                    var name = matcher.Group(1);
                    var count = matcher.Group(3);
                    var ext = matcher.Group(4).ValueOrEmpty();

                    if (count == null)
                    {
                        fileName = name + "-1" + ext;
                    }
                    else
                    {
                        // A suffix too large for int parses as 0, so "photo-99999999999.jpg" is
                        // retried as "photo-1.jpg".
                        fileName = name + "-" + (count.ToInt(0) + 1).ToString() + ext;
                    }
                }
                else
                {
                    // Reached when the name does not match the pattern. The fresh name is built
                    // from mimeType, and the loop checks it again.
                    fileName = mimeType.GenerateTimeStampedFileName();
                }

                file = new File(cacheDir, fileName);
            }

            return file;
        }


        /// <summary>
        /// Blank or unparseable input, including numbers outside the int range, returns
        /// defaultValue.
        /// </summary>
        public static int ToInt(this string value, int defaultValue)
        {
            if (value.IsNullOrWhiteSpace())
                return defaultValue;

            if (int.TryParse(value, out var intValue)) return intValue;
            return defaultValue;
        }

        /// <summary>
        /// Keys are MenuStrings property names taken via nameof, so renaming a property changes its
        /// key. An unknown key gives int.MinValue.
        /// </summary>
        public static int ToMenuIconDrawableId(this string value)
        {
            if (value == nameof(MenuStrings.MenuEntryHome))
                return Resource.Drawable.ic_menu_entry_home;

            if (value == nameof(MenuStrings.MenuEntryNewsfeed))
                return Resource.Drawable.ic_menu_entry_newsfeed;

            if (value == nameof(MenuStrings.MenuEntryLeaderboard))
                return Resource.Drawable.ic_menu_entry_leaderboard;

            if (value == nameof(MenuStrings.MenuEntryChat))
                return Resource.Drawable.ic_menu_entry_chat;

            if (value == nameof(MenuStrings.MenuEntryNotifications))
                return Resource.Drawable.ic_menu_entry_notification;
            return int.MinValue;
        }

        /// <summary>
        /// Maps keys to the MenuNavigationId constants 1 to 5, and GetMenuEntryViewKey maps them
        /// back. Adding an entry means extending both, plus the icon and title methods. Unknown
        /// keys give -1.
        /// </summary>
        public static int GetMenuEntryViewId(this string value)
        {
            if (value == nameof(MenuStrings.MenuEntryHome))
                return MenuNavigationIdHome;

            if (value == nameof(MenuStrings.MenuEntryNewsfeed))
                return MenuNavigationIdNewsfeed;

            if (value == nameof(MenuStrings.MenuEntryLeaderboard))
                return MenuNavigationIdLeaderboard;

            if (value == nameof(MenuStrings.MenuEntryChat))
                return MenuNavigationIdChat;

            if (value == nameof(MenuStrings.MenuEntryNotifications))
                return MenuNavigationIdNotifications;

            return -1;
        }

        /// <summary>
        /// Unknown ids, including the -1 from GetMenuEntryViewId, give an empty key.
        /// </summary>
        public static string GetMenuEntryViewKey(this int itemId)
        {
            if (itemId == MenuNavigationIdHome)
                return nameof(MenuStrings.MenuEntryHome);

            if (itemId == MenuNavigationIdNewsfeed)
                return nameof(MenuStrings.MenuEntryNewsfeed);

            if (itemId == MenuNavigationIdLeaderboard)
                return nameof(MenuStrings.MenuEntryLeaderboard);

            if (itemId == MenuNavigationIdChat)
                return nameof(MenuStrings.MenuEntryChat);

            if (itemId == MenuNavigationIdNotifications)
                return nameof(MenuStrings.MenuEntryNotifications);

            return string.Empty;
        }

        /// <summary>
        /// Same keys as above, but returns the MenuStrings property value rather than its name, or
        /// empty for an unknown key.
        /// </summary>
        public static string GetMenuEntryTitle(this string value)
        {
            if (value == nameof(MenuStrings.MenuEntryHome))
                return MenuStrings.MenuEntryHome;

            if (value == nameof(MenuStrings.MenuEntryNewsfeed))
                return MenuStrings.MenuEntryNewsfeed;

            if (value == nameof(MenuStrings.MenuEntryLeaderboard))
                return  MenuStrings.MenuEntryLeaderboard;

            if (value == nameof(MenuStrings.MenuEntryChat))
                return  MenuStrings.MenuEntryChat;

            if (value == nameof(MenuStrings.MenuEntryNotifications))
                return  MenuStrings.MenuEntryNotifications;

            return string.Empty;
        }

        /// <summary>
        /// View ids handed out by GetMenuEntryViewId; they must stay distinct for the reverse
        /// lookup in GetMenuEntryViewKey to be unambiguous.
        /// </summary>
        private const int MenuNavigationIdHome = 1;
        private const int MenuNavigationIdNewsfeed = 2;
        private const int MenuNavigationIdLeaderboard = 3;
        private const int MenuNavigationIdChat = 4;
        private const int MenuNavigationIdNotifications = 5;

        /// <summary>
        /// Matches the whole name: a lazy base, an optional "-digits" suffix, then an optional
        /// extension running from a dot to the end.
        /// </summary>
        private static readonly Pattern FileExistsPattern = Pattern.Compile("(.*?)(-([0-9]+))?(\\..*$)?");
    }
}
