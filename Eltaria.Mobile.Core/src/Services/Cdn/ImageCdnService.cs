/*
 * Builds the URLs the app loads images, stylesheets and videos from, joining CdnRootUrl or
 * WebRootUrl with fixed paths, ids, sizes and device names. Profile and chat room image URLs also
 * carry a version query taken from a UTC timestamp kept in PreferencesService. That timestamp is
 * kept for a fixed window (15 minutes for the current user's picture, 60 for other users, 720 for
 * chat rooms) and then replaced, so the URL stays constant within a window and changes after it.
 * Other URLs have no version.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Users.NamedProfile;
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Media;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration.ConfigurationSettings;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Preferences;

namespace Eltaria.Mobile.Core.Services.Cdn;

public class ImageCdnService
{

    #region singleton
    private static ImageCdnService _instance;
    private static readonly object Instancelock = new object();
    public static ImageCdnService Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new ImageCdnService();
                    }
                }
            }
            return _instance;
        }
    }
    #endregion
    #region methods
    public string GetDefaultCssUrl(DeviceName deviceName)
    {
        return ApplicationSettingsManager.CdnRootUrl + "blob/css/mobile/" + deviceName + "Default.css";
    }

    public string GetCustomCssUrl(DeviceName deviceName)
    {
        return ApplicationSettingsManager.CdnRootUrl + "blob/css/mobile/" + deviceName + "Custom.css";
    }

    /// <summary>
    /// check if the user profile image is the current user profile if so it is a "My Profile" type image to return else return a user profile type
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="size"></param>
    /// <returns></returns>
    public string GetUserProfileImage(Guid? userId, MediaSize? size = MediaSize.Small)
    {
        // Comparing two nullable Guids is true when both are null, so a null userId with no
        // signed-in user id also takes the my-profile branch.
        if (userId == EltariaApp.Instance.CurrentUserProfile?.User?.Id)
        {
            return GetMyProfileImage();
        }
        var cacheKey = GetUserProfileImageCacheKey();
        // A null size interpolates as an empty path segment.
        return $"{ApplicationSettingsManager.CdnRootUrl}app/profile/{userId}/picture/{size}?version={cacheKey}";
    }

    public string GetMyProfileImage()
    { 
        var cacheKey = GetMyProfileImageCacheKey();
        // Unlike other users' pictures, the current user's picture comes from WebRootUrl with no
        // size segment and uses its own, shorter version window.
        return $"{ApplicationSettingsManager.WebRootUrl}profile/{EltariaApp.Instance.CurrentUserProfile?.User?.Id}/picture?version={cacheKey}";
    }


    public string GetChatRoomImage(RoomConversationTypeSdo conversationType,
        string shortId, 
        Guid? otherParticipantId = null)
    {

        var image = string.Empty;
        // One-to-one rooms show the other participant's picture at MediaSize.Tiny, or an empty
        // string when that id is missing or Guid.Empty; other rooms need a shortId and use the
        // room media at MediaSize.Small.
        if (conversationType == RoomConversationTypeSdo.OneToOne)
        {
            if (otherParticipantId.HasValue && otherParticipantId.Value != Guid.Empty)
            {
                image = Instance.GetUserProfileImage(otherParticipantId.Value, MediaSize.Tiny);
            }

            else
            {
                image = string.Empty;
            }
        }
        else
        {
            if (shortId.IsNullOrEmpty())
            {
                return string.Empty;
            }

            var cacheKey = GetChatRoomImageCacheKey();

            image =
                $"{ApplicationSettingsManager.CdnRootUrl}media/display/{shortId}/{MediaSize.Small}?version={cacheKey}";
        }
        return image;
    }

    #region cache ticks
    public string GetMyProfileImageCacheKey()
    {
        var cachedTicks = PreferencesService.Instance.MyProfileImageCachedUtcDate;
        // DateTime.MinValue means no timestamp has been stored yet, so the first call stores the
        // current time.
        if (cachedTicks == DateTime.MinValue)
        {
            cachedTicks = DateTime.UtcNow;

            PreferencesService.Instance.MyProfileImageCachedUtcDate = cachedTicks;
        }
        else
        { //we renew 
            // Example: a timestamp stored at 10:00 is reused by calls up to 10:14:59, and a call
            // at 10:15 or later stores the new time, changing the version and so the URL.
            if (cachedTicks.AddMinutes(15) <= DateTime.UtcNow)
            {
                cachedTicks = DateTime.UtcNow;

                PreferencesService.Instance.MyProfileImageCachedUtcDate = cachedTicks;
            }
        }
        // The version is the timestamp's tick count written as a decimal string.
        return cachedTicks.Ticks.ToString();
    }


    public string GetChatRoomImageCacheKey()
    {
        var cachedTicks = PreferencesService.Instance.ChatRoomImageCachedUtcDate;
        if (cachedTicks == DateTime.MinValue)
        {
            cachedTicks = DateTime.UtcNow;

            PreferencesService.Instance.ChatRoomImageCachedUtcDate = cachedTicks;
        }
        else
        { //we renew 
            // Same scheme as the profile key, with a 720-minute window.
            if (cachedTicks.AddMinutes(720) <= DateTime.UtcNow)
            {
                cachedTicks = DateTime.UtcNow;

                PreferencesService.Instance.ChatRoomImageCachedUtcDate = cachedTicks;
            }
        }
        return cachedTicks.Ticks.ToString();
    }

    public  string GetUserProfileImageCacheKey()
    {
        var cachedTicks = PreferencesService.Instance.UserProfileImageCachedUtcDate;
        if (cachedTicks == DateTime.MinValue)
        {
            cachedTicks = DateTime.UtcNow;

            PreferencesService.Instance.UserProfileImageCachedUtcDate = cachedTicks;
        }
        else 
        { //we renew after 1 hour
            if (cachedTicks.AddMinutes(60) <= DateTime.UtcNow)
            {
                cachedTicks = DateTime.UtcNow;

                PreferencesService.Instance.UserProfileImageCachedUtcDate = cachedTicks;
            }
        }
        return cachedTicks.Ticks.ToString();
    }
    #endregion

    /// <summary>
    /// Unlike the chat room URL, this media URL carries no version query and defaults to
    /// MediaSize.SmallRounded.
    /// </summary>
    public static string GetMediaUrlFromShortId(string shortId, MediaSize size = MediaSize.SmallRounded)
    {
        return ApplicationSettingsManager.CdnRootUrl + "media/display/" + shortId + "/" + size;
    }


    public static string GetMyAppsMediaUrlFromId(Guid id, MediaSize size = MediaSize.SmallRounded)
    {
        return ApplicationSettingsManager.CdnRootUrl + $"app/myapps/{id}/picture/{size}";
    }


    public  string GetCmsMediaUrlFromId(Guid id, MediaSize size = MediaSize.SmallRounded)
    {
        return ApplicationSettingsManager.CdnRootUrl + $"app/sharecms/{id}/picture/{size}";
    }


    /// <summary>
    /// retrieve the url to play a video as an app: {WebRootUrl}{permalink}/video-post/{shortId}/{deviceName}
    /// </summary>
    /// <param name="shortId"></param>
    /// <param name="deviceName"></param>
    /// <returns></returns>
    public static string GetVideoUrlFromShortId(string shortId, DeviceName deviceName)
    {
        // Reads CurrentCompany.Permalink on each call, so the URL follows whichever company is
        // current.
        return ApplicationSettingsManager.WebRootUrl + $"{EltariaApp.Instance.CurrentCompany.Permalink}/video-post/" + shortId + "/" + deviceName;
    }

    public string GetBonuslyDefaultImage()
    {
        return ApplicationSettingsManager.CdnRootUrl + "blob/images/bonusly/img-default-bonusly.png";
    }

    #endregion
}
