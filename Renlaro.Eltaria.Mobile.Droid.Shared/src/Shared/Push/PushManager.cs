/*
 * Defines the names, ids and descriptions of two notification channels, a normal high-importance
 * one and a silent low-importance one, both derived from one base name. On Android 8.0 and later
 * it creates them if they are absent. NotificationPriorityBuilder chooses between the two ids, so
 * InitNotificationChannel needs to have run before notifications are posted on those versions. The
 * class also keeps the push tag list as JSON in preferences.
 */
using Android.OS;
using Renlaro.Eltaria.Mobile.Droid.Services;
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Xamarin.Essentials;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;

namespace Renlaro.Eltaria.Mobile.Droid.Shared.Push
{
    public class PushManager
    {
        public static string ChannelName
        {
            get
            {
                return "Post & Moi";
            }
        }

        public static string ChannelId
        {
            get
            {
                // The id is the channel name with spaces removed plus _01. The silent id uses the
                // same base with _02, so the two ids differ.
                return ChannelName.Replace(" ", "") + "_01";
            }
        }

        public static string ChannelDescription
        {
            get
            {
                return "Notifications " + ChannelName;
            }
        }

        public static string SilentChannelName
        {
            get
            {
                return "Silent " + ChannelName;
            }
        }

        public static string SilentChannelId
        {
            get
            {
                return ChannelName.Replace(" ", "") + "_02";
            }
        }

        public static string SilentChannelDescription
        {
            get
            {
                return "Silent Notifications " + ChannelName;
            }
        }

        public static void InitNotificationChannel()
        {
            // Channels exist only from API 26; on older versions the priority set on each
            // notification takes their place.
            if ((int)Build.VERSION.SdkInt < 26)
            {
                return;
            }

            // Requires AndroidService.Instance.Context to be set before this call.
            NotificationManager notificationManager = (NotificationManager)AndroidService.Instance.Context.GetSystemService(Context.NotificationService);
            // Each channel is created only when it is missing, so repeated calls leave existing
            // channels and their user settings untouched.
            if (notificationManager.GetNotificationChannel(ChannelId) == null)
            {
                CreateNotificationChannel(notificationManager);
            }

            if (notificationManager.GetNotificationChannel(SilentChannelId) == null)
            {
                CreateSilentNotificationChannel(notificationManager);
            }
        }

        private static void CreateNotificationChannel(NotificationManager notificationManager)
        {
            // High importance lets notifications on this channel make sound and appear as heads-up
            // notifications.
            var channelNotification = new NotificationChannel(
                    ChannelId,
                    ChannelName,
                    NotificationImportance.High)
                {Description = ChannelDescription};

            notificationManager.CreateNotificationChannel(channelNotification);
        }

        private static void CreateSilentNotificationChannel(NotificationManager notificationManager)
        {
            // Low importance shows notifications without sound, which is how quickly repeated chat
            // messages are muted.
            var channelNotificationSilent = new NotificationChannel(
                    SilentChannelId,
                    SilentChannelName,
                    NotificationImportance.Low)
                {Description = SilentChannelDescription};

            notificationManager.CreateNotificationChannel(channelNotificationSilent);
        }

        /// <summary>
        /// Tags are stored as a JSON string array under one preference key; a missing, empty or
        /// unreadable value reads back as an empty list.
        /// </summary>
        public static List<string> PushTags
        {
            get
            {
                try
                {
                    return JsonConvert.DeserializeObject<List<string>>(Preferences.Get("pushtagslist_setting", string.Empty)) ?? new List<string>();
                }
                catch
                {
                    return new List<string>();
                }
            }

            set
            {
                try
                {
                    if (value != null)
                    {
                        string jsonTags = JsonConvert.SerializeObject(value);
                        Preferences.Set("pushtagslist_setting", jsonTags);
                    }
                    else
                    {
                        // Setting null, or a serialization failure, stores an empty string, which
                        // the getter returns as an empty list.
                        Preferences.Set("pushtagslist_setting", string.Empty);
                    }
                }
                catch
                {
                    Preferences.Set("pushtagslist_setting", string.Empty);
                }
            }
        }
    }
}
