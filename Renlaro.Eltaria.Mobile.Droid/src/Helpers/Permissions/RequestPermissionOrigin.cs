/*
 * Identifies the source of a permission request. None is the zero default.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Permissions
{
    public enum RequestPermissionOrigin
    {
        None,
        InsideAppOpenGallery,
        DownloadMedia,
        ShareInstagram,
        ExternalFromGallery,
        DownloadManager,
        ChatAudioRecordClient,
        AudioClient
    }
}
