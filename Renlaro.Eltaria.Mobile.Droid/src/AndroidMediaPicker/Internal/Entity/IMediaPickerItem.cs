/*
 * Parcelable contract for an item in the media picker. It exposes the item's size, whether it is
 * an image or a video, an identity comparison, a MIME type check through a ContentResolver, and
 * its normal and HD Uris.
 */
using Android.Content;
using AndroidX = Android.Net;
using Android.OS;
using Android.Runtime;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity
{
    public interface IMediaPickerItem : IParcelable {

        long Size { get; }

        bool IsVideo();

        bool IsImage();

        bool IsSameAs(IMediaPickerItem item);

        bool CheckType(MimeType type, ContentResolver contentResolver);

        Android.Net.Uri GetUri();

        Android.Net.Uri GetHdUri();
    }
}
