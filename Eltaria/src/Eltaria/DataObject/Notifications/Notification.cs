using System;
using System.Collections.Generic;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Notifications;

/// <summary>
/// Notification as delivered to a user. Members in the backward compatibility regions are obsolete
/// but still part of the type's shape.
/// </summary>
public class Notification
{
    /// <summary>
    /// unique identifier identifying a notification in db
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// Notification title
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Notification HTML content
    /// </summary>
    public string Content { get; set; }

    /// <summary>
    /// image of the notification
    /// - can be any url that can be displayed in the front
    /// - name of a file that has been uploaded to the platform
    /// </summary>
    public string MainImagePath { get; set; }


    /// <summary>
    /// Notification date
    /// </summary>
    public DateTime NotificationDate { get; set; }

    /// <summary>
    /// True if notification has not yet been read
    /// </summary>
    public bool IsUnread { get; set; }

    /// <summary>
    /// ClickAction on notification (ex.Open Edito, Go to Profile, Custom Links)
    /// </summary>
    public NotificationClickAction NotificationClickAction { get; set; }

    /// <summary>
    /// image of the action if any
    /// </summary>
    public string ActionImagePath { get; set; }

    /// <summary>
    /// Values are explicit and have gaps (no 2, none from 4 to 9), so a type is identified by its
    /// number, not its position; Unknow is -1.
    /// </summary>
    public enum NotificationType
    {
        Unknow = -1,
        Newsletter = 0,
        Challenge = 1,
        Campaign = 3,
        Organization = 10,
        Invitation = 11,
        Mention = 12,
        Post = 13,
        User = 14,
        Offboarding = 15,
        Reaction = 16,
        Chat = 17,
        ReliablePermission = 18,
        Suggest = 19,
        SocialAccountList = 20,
        SupportMyCause = 21,
        Dynamic = 28,
        MediaLib = 22,
        Global = 666,
        CampaignMentionReceived = 23,
        CampaignReminder = 24,
        Moderation = 25,
        PromptForVote = 26,
        UploadCompleted = 27
    }
    /// <summary>
    /// This property cannot be called NotificationType, the nested enum's name, nor Type, which the
    /// obsolete string property already uses.
    /// </summary>
    public NotificationType TypeNotif { get; set; }

    public bool IsWebToastable { get; set; }
    public NotificationChannelTypeSdo ChannelType { get; set; }

    /// <summary>
    /// Contain medatas about the notification sent, could be customly used by base user app front
    /// </summary>
    public IDictionary<string, string> Metadatas { get; set; }

    public bool IsMandatory { get; set; }

    [Obsolete]
    public DateTime Date { get; set; }

    #region backward compatibility
    [Obsolete]
    public string ContentLong { get; set; }
    [Obsolete]
    public string ContentLongHtml { get; set; }
    [Obsolete]
    public string ContentShort { get; set; }
    [Obsolete]
    public string ContentShortHtml { get; set; }
    [Obsolete]
    public bool IsContentAvailable { get; set; }
    [Obsolete]
    public bool IsPreview { get; set; }
    [Obsolete]
    public int EditoType { get; set; }
    [Obsolete]
    public IList<ContentSection> ContentSections { get; set; }

    #endregion
    #region backward compatibility
    [Obsolete]
    public class ContentSection
    {
        #region backward compatibility
        [Obsolete]
        public int SectionPosition { get; set; }
        [Obsolete]
        public string SectionTitle { get; set; }
        [Obsolete]
        public string SectionImage { get; set; }
        [Obsolete]
        public string SectionCustomText { get; set; }
        [Obsolete]
        public IList<EltariaPostSdo> PostList { get; set; }

        #endregion
    }
    #endregion
    #region backward compatibility
    /// <summary>
    /// Obsolete only affects compilation: Newtonsoft.Json still serializes these members, so
    /// removing them changes the payload.
    /// </summary>
    [Obsolete]
    public Guid UserId { get; set; }
    [Obsolete]
    public Guid CompanyId { get; set; }
    [Obsolete]
    public string IconUrl { get; set; }
    [Obsolete]
    public string Message { get; set; }
    [Obsolete]
    public Guid TypeId { get; set; }
    [Obsolete]
    public string Type { get; set; }
    #endregion
}
