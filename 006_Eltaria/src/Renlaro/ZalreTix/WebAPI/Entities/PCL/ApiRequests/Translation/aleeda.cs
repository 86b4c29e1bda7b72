namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Translation
{
    using System;
    using System.Collections.Generic;
    using Eltaria.DataObject.Translation;

    public class TranslateTextsRequest
    {
        /// <summary>
        /// Texts to translate from SourceCulture into TargetCulture. MediaId is optional.
        /// </summary>
        public List<string> Texts { get; set; }
        public string SourceCulture { get; set; }
        public string TargetCulture { get; set; }
        public TranslationTypeSdo Type { get; set; }
        public Guid? MediaId { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Translation
{
    using Eltaria.DataObject.Translation;

    public class TranslationConfigurationUpdateRequest
    {
        /// <summary>
        /// Type selects which translation type the flag applies to.
        /// </summary>
        public TranslationTypeSdo Type { get; set; }
        /// <summary>
        /// Value switches the translation type given in Type on or off.
        /// </summary>
        public bool Value { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.ToastPreference
{
    using System.Collections.Generic;

    public class MailPreferenceUpdateRequest
    {
        /// <summary>
        /// The list of preference entries to apply in this update.
        /// </summary>
        public List<Eltaria.DataObject.Mail.MailPreferenceEntrySdo> Preferences { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.ToastPreference
{
    using System.Collections.Generic;

    public class ToastPreferenceUpdateRequest
    {
        /// <summary>
        /// The list of preference entries to apply in this update.
        /// </summary>
        public List<Eltaria.DataObject.ToastPreference.ToastPreferenceSdo> Preferences { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Theme
{
    using Eltaria.DataObject.Theme;

    public class ThemeSaveRequestPcl
    {
        /// <summary>
        /// Wraps the theme template to save.
        /// </summary>
        public ThemeTemplateSdo ThemeEntity { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Tag
{
    using Eltaria.DataObject.Tag;

    public class PostTagEditRequestPcl
    {
        /// <summary>
        /// Wraps the tag admin data to save.
        /// </summary>
        public PostTagAdminSdo Tag { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.SuggestedPost
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class AcceptRequestPcl
    {
        /// <summary>
        /// The post being accepted. A non-empty Channels list marks the request as a direct
        /// publish.
        /// </summary>
        public Guid PotId { get; set; }
        public List<Guid> Channels { get; set; }

        /// <summary>
        /// On l'utilise pour identifier une publication directe
        /// Ceci ne devrait pas etre necessaire, mais le fonctionnement de validation éditorial est particulier
        /// il est heureux de savoir si on publie en direct en une seule requête ou si on veut envoyer à des gens
        /// </summary>
        public bool IsDirectPublish => GetChannels()?.Any() == true;

        public List<Guid> GetChannels()
        {
            // Null or missing Channels yield an empty list, so callers can enumerate the result
            // without a null check; the list is new on each call, so adding to it does not set
            // Channels.
            return Channels ?? new List<Guid>();
        }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.SuggestedPost
{
    using System;

    /// <summary>
    /// A bookmark request model.
    /// </summary>
    public class BookmarkRequestPcl
    {
        /// <summary>
        /// Gets or sets the identifier of the suggested post.
        /// </summary>
        public Guid SuggestedPostId { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.SuggestedPost
{
    using System;

    /// <summary>
    /// The refuse request.
    /// </summary>
    public class RefuseRequestPcl
    {
        public Guid PotId { get; set; }
        /// <summary>
        /// Reason is free text sent along with the refusal of post PotId.
        /// </summary>
        public string Reason { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using System;
    using System.Collections.Generic;
    using Eltaria.DataObject.Company.CopSettings;

    public class AnalyticsGlobalSettingsRequest
    {
        public bool AreGroupsHistorical { get; set; }

        /// <summary>
        /// Only the historical-groups flag is carried over to the settings object.
        /// </summary>
        public AnalyticsGlobalSettingsSdo ToSdo()
        {
            return new AnalyticsGlobalSettingsSdo
            {
                AreGroupsHistorical = AreGroupsHistorical
            };
        }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using Eltaria.DataObject.Company.CopSettings;

    public class AnalyticsSettingsRequest
    {
        public int SharesSuperAmbassador { get; set; }
        public int ObjShareAmbassador { get; set; }
        public int ObjPercentAmbassador { get; set; }
        public int ObjReachAmbassador { get; set; }
        public int ObjLeadAmbassador { get; set; }
        public int ObjClickAmbassador { get; set; }
        /// <summary>
        /// This is the only target stored as a double; the other targets are integers.
        /// </summary>
        public double ObjPaidMediaAmb { get; set; }

        /// <summary>
        /// Copies each target field by field. A field added to the request has to be added here
        /// too, or it is silently dropped.
        /// </summary>
        public AnalyticsSettingsSdo ToSdo()
        {
            return new AnalyticsSettingsSdo
            {
                SharesSuperAmbassador = SharesSuperAmbassador,
                ObjShareAmbassador = ObjShareAmbassador,
                ObjPercentAmbassador = ObjPercentAmbassador,
                ObjReachAmbassador = ObjReachAmbassador,
                ObjPaidMediaAmb = ObjPaidMediaAmb,
                ObjLeadAmbassador = ObjLeadAmbassador,
                ObjClickAmbassador = ObjClickAmbassador,
            };
        }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using System;
    using System.Collections.Generic;

    public class PageConfigDeletedRequest
    {
        /// <summary>
        /// PageKey names the dashboard page, and Configs lists the config identifiers it applies
        /// to.
        /// </summary>
        public string PageKey { get; set; }
        public List<Guid> Configs { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using System;
    using System.Collections.Generic;

    public class PageConfigUpdatedRequest
    {
        /// <summary>
        /// PageConfig is passed as a string and is not parsed here.
        /// </summary>
        public string PageConfig { get; set; }
        public string PageKey { get; set; }
        public List<Guid> Configs { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using System.Collections.Generic;
    using System.Linq;
    using Eltaria.DataObject.Company.CopSettings;
    using Eltaria.DataObject.Stats.PaidMedia;
    using Eltaria.DataObject.StatsV2;

    public class PaidMediaSettingsConfig
    {
        public PaidMediaCurrencySdo Currency { get; set; }
        public List<PaidMediaCurrencySdo> AvailableCurrencies { get; set; }
        public IEnumerable<SocialNetworkInfos> SocialNetworksInfos { get; set; }

        /// <summary>
        /// Converts the client config into service settings: one price per network, with the
        /// currency given by its code.
        /// </summary>
        public PaidMediaSettingsSdo ToPaidMediaSettingSdo()
        {
            // Reads Currency.Code directly, so a request without a Currency throws here. Every
            // price is looked up by network name, and only these five networks are carried into
            // the settings object.
            return new PaidMediaSettingsSdo
            {
                Currency = Currency.Code,
                FbPrice = GetSocialNetworkValue(Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.facebook),
                LkPrice = GetSocialNetworkValue(Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.linkedin),
                TwPrice = GetSocialNetworkValue(Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.twitter),
                VkPrice = GetSocialNetworkValue(Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.vkontakte),
                XiPrice = GetSocialNetworkValue(Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.xing)
            };
        }

        private double GetSocialNetworkValue(Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo socialNetwork)
        {
            // Throws when SocialNetworksInfos is null. A network with no entry, or whose Price is
            // null, maps to 0, so an absent price and an explicit zero look the same downstream.
            return SocialNetworksInfos.FirstOrDefault(p => p.SocialNetwork == socialNetwork)?.Price ?? 0;
        }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using System.Collections.Generic;

    /// <summary>
    /// Contains the data needed to save config of personal dashboard.
    /// </summary>
    public class PersonalDashboardConfigRequest
    {
        /// <summary>
        /// The sort of config of personal dashboard.
        /// </summary>
        public string PersonalDashboardConfig { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using Eltaria.DataObject.Company.CopSettings;
    using Eltaria.DataObject.StatsV2.Request;
    using System;
    using System.Collections.Generic;

    public class StatsConfigRequest
    {
        /// <summary>
        /// The dashboard config that is saved, together with its sharing, admin and display
        /// settings.
        /// </summary>
        public Guid CompanyId { get; set; }
        public Guid UserId { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Period { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public string Timezone { get; set; }
        public bool IsDefault { get; set; }
        public bool IsPublic { get; set; }
        public ShareModeStatsConfig ShareMode { get; set; }
        public bool IsShared { get; set; }
        public bool IsAdmin { get; set; }
        public bool CanEdit { get; set; }
        public string Theme { get; set; }
        public PaidMediaSettingsConfig PaidMediaSettings { get; set; }
        public bool GroupIsHistoric { get; set; }
        /// <summary>
        /// Null means no super-ambassador threshold was sent.
        /// </summary>
        public int? SuperAmbassador { get; set; }
        public string DefaultPage { get; set; }
        /// <summary>
        /// Initialised to empty, so a body that omits Filters or Pages leaves empty dictionaries.
        /// An explicit null in the JSON can still replace them.
        /// </summary>
        public Dictionary<DimensionFilter, ConfigFilter> Filters { get; set; } = new Dictionary<DimensionFilter, ConfigFilter>();
        public Dictionary<string, string> Pages { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// These four are public fields, not properties, and start as empty lists.
        /// </summary>
        public List<Guid> SharedWith = new List<Guid>();
        public List<Guid> Admins = new List<Guid>();
        public List<UserConfigInfos> AdminDetails = new List<UserConfigInfos>();
        public List<UserConfigInfos> SharedWithDetails = new List<UserConfigInfos>();
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string GridSettings { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    public class TimezoneSettingRequest
    {
        /// <summary>
        /// Timezone is kept as a plain string and is not checked here.
        /// </summary>
        public string Timezone { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using System;

    public class UserConfigInfos
    {
        /// <summary>
        /// Identity and display names of a user who is listed on a shared dashboard config.
        /// </summary>
        public Guid Id { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Fullname { get; set; }
        public string Username { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.SocialAccount
{
    using System;
    using System.Collections.Generic;
    using Eltaria.DataObject.SocialAccount;

    /// <summary>
    /// Soa language request. 
    /// </summary>
    public class UpdateSoaLanguageRequestPcl
    {
        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        public string Language { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.SocialAccount
{
    using System;
    using Eltaria.DataObject.SocialAccount;

    public class UpdateSoaTypeRequestPcl
    {
        /// <summary>
        /// Gets or sets the soa identifier.
        /// </summary>
        public Guid SoaId { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public SocialAccountTypeSdo Type { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Show
{
    using System;

    public class ShowRequest
    {
        public Guid ShowId { get; set; }
        /// <summary>
        /// Action tells what to do with show ShowId, and the fields below carry its criteria.
        /// </summary>
        public SlideShowAction Action { get; set; }

        //Slide show criterias
        public string Name { get; set; }
        /// <summary>
        /// CreatedAt is a non-nullable DateTime, so if it is omitted it stays at DateTime.MinValue.
        /// </summary>
        public DateTime CreatedAt { get; set; }
        public Guid ChannelId { get; set; }
        /// <summary>
        /// Neither SlideSeconds nor MaxPosts is range-checked here, so zero or negative values pass
        /// through.
        /// </summary>
        public int SlideSeconds { get; set; }
        public int MaxPosts { get; set; }
        public string BackgroundColor { get; set; }
        public string ForegroundColor { get; set; }
        public string BottomBarBackgoundColor { get; set; }
        public string BottomBarForegroundColor { get; set; }
        public string BottomBarText { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share
{
    using Eltaria.DataObject.SocialNetwork;
    using System;

    /// <summary>
    /// Request object for <c>GetShareLink</c>.
    /// </summary>
    public class GetShareLinkRequestPcl
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        public Guid PotId { get; set; }

        /// <summary>
        /// Gets or sets the channel identifier.
        /// </summary>
        public Guid? ChannelId { get; set; }

        /// <summary>
        /// Gets or sets the social network.
        /// </summary>
        public SocialNetworkNameSdo SocialNetwork { get; set; }

        /// <summary>
        /// gets or sets the share edited link
        /// </summary>
        public string ShareItEditedLink { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the post is shared as your own.
        /// </summary>
        public bool IsPostAsYourOwn { get; set; }

        /// <summary>
        /// Gets or sets the PSC (post share context) identifier.
        /// </summary>
        public Guid? PscId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the share is a company share and not a channel share.
        /// </summary>
        public bool IsCompanyShare { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share
{
    using Eltaria.DataObject.Share;
    using System;

    /// <summary>
    /// Defines the <see cref="ShareByMailRequestPcl" />
    /// </summary>
    public class ShareByMailRequestPcl
    {
        /// <summary>
        /// Gets or sets the PotId
        /// </summary>
        public Guid PotId { get; set; }

        /// <summary>
        /// Gets or sets the type of share link.
        /// </summary>
        public ShareByMailLinkTypeSdo LinkType { get; set; }

        /// <summary>
        /// Gets or sets the channel identifier.
        /// </summary>
        public Guid? ChannelId { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Eltaria.DataObject.ApiClients;
    using Eltaria.DataObject.Post.Share.ShareOption;
    using Eltaria.DataObject.SocialNetwork;
    using Eltaria.DataObject.SocialNetwork.User;

    /// <summary>
    /// Request object for <c>Share</c>.
    /// </summary>
    public class ShareRequestPcl
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        public Guid PotId { get; set; }

        /// <summary>
        /// Gets or sets the channel identifier.
        /// </summary>
        public Guid ChaId { get; set; }

        /// <summary>
        /// Gets or sets the share pop-in request identifier.
        /// </summary>
        public Guid SharePopinReqId { get; set; }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the post is shared as your own.
        /// </summary>
        public bool IsPostAsYourOwn { get; set; }

        /// <summary>
        /// Gets or sets the PSC (post share context) identifier.
        /// </summary>
        public Guid? PscId { get; set; }

        /// <summary>
        /// Gets or sets the share link for edited mode.
        /// </summary>
        public string ShareItEditedLink { get; set; }

        /// <summary>
        /// Gets or sets the target network.
        /// </summary>
        public string TargetNetwork { get; set; }

        /// <summary>
        /// Gets or sets the version of the share.
        /// </summary>
        public int? ShareVersion { get; set; }

        /// <summary>
        /// Gets or sets how the medias should be displayed when using a Facebook link post.
        /// </summary>
        public MediasDisplayModeSdo MediasDisplayMode { get; set; }

        /// <summary>
        /// Gets or sets the list of medias to display with custom size when using a Facebook link post.
        /// </summary>
        public List<ShareableMediaSdo> Medias { get; set; } = new List<ShareableMediaSdo>();

        /// <summary>
        /// Gets or sets the post share mode (facebook only).
        /// </summary>
        public int PostShareMode { get; set; }

        /// <summary>
        /// Gets or sets the UTC date for defined schedule.
        /// </summary>
        public DateTime? ScheduledForUtc { get; set; }

        /// <summary>
        /// Gets or sets the schedule identifier if post is shared  in schedule.
        /// </summary>
        public Guid? ScheduleId { get; set; }

        /// <summary>
        /// Gets or sets the share time zone if post is shared in schedule.
        /// </summary>
        public string TimeZone { get; set; }

        /// <summary>
        /// Gets or sets the share target for social account sharing.
        /// Can either be "feed" or "page"
        /// </summary>
        public string SocialAccountShareTarget { get; set; }

        /// <summary>
        /// Gets or sets the executive identifier used to share the post.
        /// </summary>
        public Guid? ExecutiveId { get; set; }

        /// <summary>
        /// Gets or sets the Yammer groups identifier used to share the post in yammer.
        /// </summary>
        public long? YammerGroupId { get; set; }

        /// <summary>
        /// Gets or sets boolean to know if endorsement is enabled.
        /// </summary>
        public bool IsEndorsementEnable { get; set; }

        /// <summary>
        /// Gets or sets the group target identifier to share the post in Teams.
        /// </summary>
        public string GroupTargetId { get; set; }

        /// <summary>
        /// Gets or sets the custom title to overwrite to use when sharing in feed sharing mode
        /// </summary>
        public string CustomTitle { get; set; }

        /// <summary>
        /// Gets or sets the custom description to overwrite to use when sharing in feed sharing mode
        /// </summary>
        public string CustomDescription { get; set; }

        /// <summary>
        /// Gets or sets the custom media link to overwrite to use when sharing in feed sharing mode
        /// </summary>
        public string CustomImage { get; set; }

        /// <summary>
        /// Gets or sets the video media identifier to overwrite as the native media of the post if its a native post, video type
        /// </summary>
        public Guid? NativeVideoMedId { get; set; }

        /// <summary>
        /// Gets or sets the context of the share.
        /// </summary>
        public ActionContextSdo Context { get; set; }

        /// <summary>
        /// Gets or sets the teams share target (Channel or Chat).
        /// </summary>
        public string TeamsShareTarget { get; set; }

        /// <summary>
        /// Gets or sets the list of people to mention
        /// </summary>
        public List<SocialNetworkUserSdo> Mentions { get; set; }

        /// <summary>
        /// Gets or sets the session id which has generated the message
        /// </summary>
        public Guid? SessionPopinIdAI { get; set; }

        /// <summary>
        /// Gets or sets the status of the AI content usage
        /// </summary>
        public bool ContentGeneratedHasBeenUsed { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share
{
    using Eltaria.DataObject.SocialNetwork;

    /// <summary>
    /// Request object for <c>StoreShareLink</c>.
    /// </summary>
    public class StoreShareLinkSacRequestPcl
    {
        /// <summary>
        /// Gets or sets the share link code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the social network.
        /// </summary>
        public SocialNetworkNameSdo SocialNetwork { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Quizz
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// The poll response request.
    /// </summary>
    public class PollResponseRequest
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        [JsonProperty("potId")]
        public Guid PotId { get; set; }

        /// <summary>
        /// Gets or sets the question identifier.
        /// </summary>
        [JsonProperty("qesId")]
        public Guid QesId { get; set; }

        /// <summary>
        /// Gets or sets the answer identifiers.
        /// </summary>
        [JsonProperty("ansIdList")]
        public string AnsIdList { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Quizz
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// The quizz response request.
    /// </summary>
    public class QuizzResponseRequest
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        [JsonProperty("potId")]
        public Guid PotId { get; set; }

        /// <summary>
        /// Gets or sets the question identifier.
        /// </summary>
        [JsonProperty("qesId")]
        public Guid QesId { get; set; }

        /// <summary>
        /// Gets or sets the answer identifier.
        /// </summary>
        [JsonProperty("ansId")]
        public Guid AnsId { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Questionnaire.Respond
{
    using System;

    /// <summary>
    /// The answering quizz request.
    /// </summary>
    public class AnsweringQuizzRequestPcl
    {
        /// <summary>
        /// Gets or sets the question identifier.
        /// </summary>
        public Guid QuestionId { get; set; }

        /// <summary>
        /// Gets or sets the user answer identifier.
        /// </summary>
        public Guid UserAnswerId { get; set; }

        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        public Guid PostId { get; set; }

        /// <summary>
        /// Gets or sets the responder identifier.
        /// </summary>
        /// <remarks>Used for HTML broadcast application</remarks>
        public Guid? ResponderId { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Questionnaire.Respond
{
    using Eltaria.DataObject.Post.Edit;
    using Eltaria.DataObject.Questionnaire.Poll;
    using System;

    /// <summary>
    /// The submit poll request.
    /// </summary>
    public class SubmitPollRequestPcl
    {
        /// <summary>
        /// Gets or sets the user responses to the poll.
        /// </summary>
        public PollResponseInfoSdo UserResponses { get; set; }

        /// <summary>
        /// Gets or sets the action type (due to pop-in action).
        /// </summary>
        public PostSaveActionTypeSdo SaveActionType { get; set; }

        /// <summary>
        /// Gets or sets the anonymousId if not connected
        /// </summary>
        public Guid? AnonymousId { get; set; }

        /// <summary>
        /// Cleans the user html.
        /// </summary>
        public void CleanUserHtml()
        {
            // Responses are optional. Without them there is no user HTML to clean, and returning
            // early avoids dereferencing null.
            if (UserResponses == null)
            {
                return;
            }

            UserResponses.CleanUserHtml();
        }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Questionnaire.Respond
{
    using Eltaria.DataObject.Post.Edit;
    using Eltaria.DataObject.Questionnaire.Quizz;
    using System;

    /// <summary>
    /// The submit quizz request.
    /// </summary>
    public class SubmitQuizzRequestPcl
    {
        /// <summary>
        /// Gets or sets the response of each questions.
        /// </summary>
        public QuizzResponseInfoSdo UserResponses { get; set; }

        /// <summary>
        /// Gets or sets the action type (due to pop-in action).
        /// </summary>
        public PostSaveActionTypeSdo SaveActionType { get; set; }

        /// <summary>
        /// Gets or sets the anonymousId if not connected
        /// </summary>
        public Guid? AnonymousId { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Questionnaire.Respond
{
    using System;
    using Eltaria.DataObject.Post.Edit;
    using Eltaria.DataObject.Questionnaire.Survey;

    /// <summary>
    /// The submit survey request.
    /// </summary>
    public class SubmitSurveyRequestPcl
    {
        /// <summary>
        /// Gets or sets the user responses to the survey.
        /// </summary>
        public SurveyResponseInfoSdo UserResponses { get; set; }

        /// <summary>
        /// Gets or sets the action type (draft or publish) of this answer.
        /// </summary>
        public PostSaveActionTypeSdo SaveActionType { get; set; }

        /// <summary>
        /// Gets or sets the channel  identifier for which the survey is answered.
        /// </summary>
        public Guid? ChannelId { get; set; }

        /// <summary>
        /// Cleans the user html.
        /// </summary>
        public void CleanUserHtml()
        {
            // Nothing to clean when no responses were sent, and this avoids a null dereference.
            if (UserResponses == null)
            {
                return;
            }

            UserResponses.CleanUserHtml();
        }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.PublicUserCard
{
    using System.Collections.Generic;
    using Eltaria.DataObject.PublicUserCard;

    public class PublicUserListRequestPcl
    {
        /// <summary>
        /// Default page size is 5 and the default page is 1 when the client omits them.
        /// </summary>
        public int Count { get; set; } = 5;
        public int Page { get; set; } = 1;
        public List<PublicUserListFilterSdo> FilteringList { get; set; }
        public List<PublicUserListSortingSdo> SortingList { get; set; }

        /// <summary>
        /// Caps Count at 50, so 200 becomes 50 and 10 stays 10. It does not raise the value, so
        /// zero or negative counts and Page values pass through unchanged. Call it before GetSdo,
        /// which copies Count as it is.
        /// </summary>
        public void Valid()
        {
            // guardrail
            Count = System.Math.Min(Count, 50);
        }

        /// <summary>
        /// Null filter and sorting lists become empty lists, so the service always receives
        /// non-null collections.
        /// </summary>
        public PublicUserListPagingRequestSdo GetSdo()
        {
            return new PublicUserListPagingRequestSdo
            {
                Count = Count,
                FilteringList = FilteringList ?? new List<PublicUserListFilterSdo>(),
                Page = Page,
                SortingList = SortingList ?? new List<PublicUserListSortingSdo>()
            };
        }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Prognostic
{
    using System.Collections.Generic;
    using Eltaria.DataObject.Prognostic;

    /// <summary>
    /// The pronosticate request.
    /// </summary>
    public class PrognosticateRequestPcl
    {
        /// <summary>
        /// Gets or sets the prognostic list.
        /// </summary>
        public List<PrognosticSdo> Prognostics { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using System;

    /// <summary>
    /// The check live state request.
    /// </summary>
    public class CheckLiveStateRequestPcl
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        public Guid PotId { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using System;
    using System.Collections.Generic;

    public class DoSuggestRequestPcl
    {
        /// <summary>
        /// 7 is one of the values IsValid accepts, so the fallback always passes validation.
        /// </summary>
        public const int DefaultNbDays = 7;

        public Guid CopId { get; set; }
        public Guid PotId { get; set; }
        public int? NbDays { get; set; }

        /// <summary>
        /// Returns NbDays when it is set, otherwise 7. This does not check the value against the
        /// allowed set, so call IsValid first.
        /// </summary>
        public int GetNbDays() => NbDays ?? DefaultNbDays;

        /// <summary>
        /// A missing NbDays is valid because GetNbDays falls back to DefaultNbDays. A supplied
        /// value must be exactly 1, 3, 7 or 14, so 5 is rejected and 0 is rejected.
        /// </summary>
        public bool IsValid()
        {
            // everything is ok if not defined !
            if (!NbDays.HasValue)
            {
                return true;
            }
            var expectedValues = new List<int> { 1, 3, 7, 14 };

            return expectedValues.Contains(NbDays.Value);
        }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using Eltaria.DataObject.Post;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// SelectedChannelIds defaults to empty. A null PostSocSubtype means no subtype was given.
    /// </summary>
    public class GetPostEditAvaibleChannelRequestSdo
    {
        public List<Guid> SelectedChannelIds { get; set; } = new List<Guid>();
        public PostSocTypeSdo PostSocType { get; set; }
        public PostSocSubtypeSdo? PostSocSubtype { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using Eltaria.DataObject.Post.Edit;
    using Eltaria.DataObject.Post.Edit.Poll;

    /// <summary>
    /// The post save poll request.
    /// </summary>
    public class PostSavePollRequestPcl
    {
        /// <summary>
        /// Gets or sets the post entity.
        /// </summary>
        public PostEditPollSdo PostEntity { get; set; }

        /// <summary>
        /// Gets or sets the save action type.
        /// </summary>
        public PostSaveActionTypeSdo SaveActionType { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using Eltaria.DataObject.Post.Edit;
    using Eltaria.DataObject.Post.Edit.Quizz;

    /// <summary>
    /// The post save quizz request.
    /// </summary>
    public class PostSaveQuizzRequestPcl
    {
        /// <summary>
        /// Gets or sets the post entity.
        /// </summary>
        public PostEditQuizzSdo PostEntity { get; set; }

        /// <summary>
        /// Gets or sets the save action type.
        /// </summary>
        public PostSaveActionTypeSdo SaveActionType { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using Eltaria.DataObject.Post.Edit;
    using Eltaria.DataObject.Post.Edit.Survey;

    /// <summary>
    /// The post save survey request.
    /// </summary>
    public class PostSaveSurveyRequestPcl
    {
        /// <summary>
        /// Gets or sets the post entity.
        /// </summary>
        public PostEditSurveySdo PostEntity { get; set; }

        /// <summary>
        /// Gets or sets the save action type.
        /// </summary>
        public PostSaveActionTypeSdo SaveActionType { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using System;

    /// <summary>
    /// The post stats request.
    /// </summary>
    public class PostStatsRequestPcl
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        public Guid PostId { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using System;
    using Eltaria.DataObject.Extensions;
    using Eltaria.DataObject.Post.Live;

    /// <summary>
    /// The update live state request.
    /// </summary>
    public class UpdateLiveStateRequestPcl
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        public Guid PotId { get; set; }

        /// <summary>
        /// Gets or sets the new live state.
        /// </summary>
        public string NewLiveState { get; set; }

        /// <summary>
        /// Gets the new live state SDO.
        /// </summary>
        public LiveStateSdo NewLiveStateSdo => NewLiveState.ToEnumSafe(LiveStateSdo.Coming);
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts.Picking
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Request object for exporting a post to a different group.
    /// </summary>
    public class ExportToCompagniesRequestPcl
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        public Guid PotId { get; set; }

        /// <summary>
        /// Gets or sets the list of target companies.
        /// </summary>
        public List<Guid> CompanyList { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts.Detail
{
    using System;

    using Eltaria.DataObject.Post.Detail;

    public class PostCommentToggleRequestPcl
    {
        /// <summary>
        /// The post whose commenting is switched, and the new state of that switch.
        /// </summary>
        public Guid PostId { get; set; }

        public bool IsPostCommentDisabled { get; set; }

        /// <summary>
        /// The company and user identifiers come from the caller rather than from the request body,
        /// and only PostId and the flag are taken from the client.
        /// </summary>
        public PostCommentToggleRequestSdo ToSdo(Guid copId, Guid userId)
        {
            return new PostCommentToggleRequestSdo
            {
                CopId = copId,
                UserId = userId,
                PostId = PostId,
                IsPostCommentDisabled = IsPostCommentDisabled
            };
        }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Notifications
{
    using System;

    /// <summary>
    /// Identifies the notification being acknowledged and the company it belongs to.
    /// </summary>
    public class AcknowledgeNotificationRequest
    {
        /// <summary>
        /// Both identifiers are plain Guids, so omitted values arrive as Guid.Empty.
        /// </summary>
        public Guid NotificationId { get; set; }

        public Guid CompanyId { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Newsletter
{
    using System;

    /// <summary>
    /// Request de stat de Newsletter
    /// </summary>
    public class NewsletterStatRequestPcl
    {
        /// <summary>
        /// Date de début de l'intervale
        /// </summary>
        public DateTime StartInterval { get; set; } = DateTime.UtcNow.AddMonths(-1);

        /// <summary>
        /// Date de fin de l'intervale
        /// </summary>
        public DateTime EndInterval { get; set; } = DateTime.UtcNow;

        /// <summary>
        /// Identifiant de l'envoi
        /// </summary>
        public Guid DeliveryId { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Newsletter
{
    using System;
    using System.Collections.Generic;
    using Eltaria.DataObject.Newsletter.EmailList;

    public class NewsletterEmailListRequestPcl
    {
        /// <summary>
        /// Default page size is 5 and the default page is 1 when the client omits them.
        /// </summary>
        public int Count { get; set; } = 5;
        public int Page { get; set; } = 1;
        public List<NewsletterEmailListFilterSdo> FilteringList { get; set; }
        public List<NewsletterEmailListSortingSdo> SortingList { get; set; }
        public Guid NewsletterId { get; set; }

        /// <summary>
        /// Caps Count at 50, so 80 becomes 50. Values of 50 or below, including zero or negative
        /// ones, are left as they are. Must run before GetSdo for the cap to apply.
        /// </summary>
        public void Valid()
        {
            // guardrail
            Count = System.Math.Min(Count, 50);
        }

        /// <summary>
        /// Null filter and sorting lists are sent as empty lists, and NewsletterId is passed
        /// through unchecked.
        /// </summary>
        public NewsletterEmailListPagingRequestSdo GetSdo()
        {
            return new NewsletterEmailListPagingRequestSdo
            {
                Count = Count,
                FilteringList = FilteringList ?? new List<NewsletterEmailListFilterSdo>(),
                Page = Page,
                SortingList = SortingList ?? new List<NewsletterEmailListSortingSdo>(),
                NewsletterId = NewsletterId
            };
        }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Newsletter
{
    using System;
    using Eltaria.DataObject.Newsletter;

    /// <summary>
    /// The newsletter delivery state request.
    /// </summary>
    public class NewsletterDeliveryStateRequestPcl
    {
        /// <summary>
        /// Gets or sets the newsletter identifier.
        /// </summary>
        public Guid NlId { get; set; }

        /// <summary>
        /// Gets or sets the schedule infos.
        /// </summary>
        public NewsletterScheduleInfosSdo ScheduleInfos { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Newsetter
{
    using System;
    using System.Collections.Generic;
    using Eltaria.DataObject.Communication.Filters;
    using Eltaria.DataObject.Newsletter;

    public class NewsletterConfigListRequestPcl
    {
        /// <summary>
        /// Default page size is 5 and the default page is 1 when the client omits them.
        /// </summary>
        public int Count { get; set; } = 5;
        public int Page { get; set; } = 1;
        public List<NlConfigListFilterSdo> FilteringList { get; set; }
        public List<NlConfigListSortingSdo> SortingList { get; set; }
        public Guid RuleId { get; set; }

        /// <summary>
        /// Caps Count at 50 and does nothing else. Page and negative counts are not checked. Call
        /// it before GetSdo.
        /// </summary>
        public void Valid()
        {
            // guardrail
            Count = System.Math.Min(Count, 50);
        }

        /// <summary>
        /// Builds the paging request with non-null filter and sorting lists and passes RuleId
        /// through.
        /// </summary>
        public ConfigListPagingRequestSdo GetSdo()
        {
            return new ConfigListPagingRequestSdo
            {
                Count = Count,
                FilteringList = FilteringList ?? new List<NlConfigListFilterSdo>(),
                Page = Page,
                SortingList = SortingList ?? new List<NlConfigListSortingSdo>(),
                RuleId = RuleId
            };
        }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.NewsFeed
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class NewsFeedListPcl
    {
        public DateTime? Before { get; set; }

        /// <summary>
        /// Checked only where data-annotation validation is run; the default of 50 lies inside the
        /// 1 to 100 range.
        /// </summary>
        [Range(1, 100)]
        public int Count { get; set; } = 50;
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.MyApps.Admin
{
    using Eltaria.DataObject.MyApps.Admin;
    using System;

    /// <summary>
    /// The <c>MyAppCatPcl</c> class.
    /// Contains the data to create or to update a category for apps.
    /// </summary>
    public class MyAppCatRequestPcl
    {
        /// <summary>
        /// Gets or sets the MYAPP category name.
        /// </summary>
        public string CatName { get; set; }

        /// <summary>
        /// Gets or sets the MYAPP category identifier.
        /// </summary>
        public Guid CatId { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.MyApps.Admin
{
    using Eltaria.DataObject.MyApps.Admin;
    using Eltaria.DataObject.MyApps.Enums;

    /// <summary>
    /// The <c>MyAppSubmitPcl</c> class.
    /// Contains the data submitted in the news form.
    /// </summary>
    public class MyAppSubmitRequestPcl
    {
        /// <summary>
        /// Gets or sets the submitted app data.
        /// </summary>
        public MyAppEditSdo AppEntity { get; set; }

        /// <summary>
        /// Gets or sets the save action type.
        /// </summary>
        public MyAppSaveActionTypeSdo SaveActionType { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.MyApps.Admin
{
    using System;

    /// <summary>
    /// Representing the PCL request boby.
    /// </summary>
    public class UpdateMyAppCategoryPositionRequestPcl
    {
        /// <summary>
        /// Gets or sets the category identifier.
        /// </summary>
        public Guid CatId { get; set; }

        /// <summary>
        /// Gets or sets the wanted position.
        /// </summary>
        public int WantedPosition { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.MyApps.Admin
{
    using System;

    /// <summary>
    /// Representing the PCL request boby.
    /// </summary>
    public class UpdateMyAppPositionRequestPcl
    {
        /// <summary>
        /// Gets or sets the app identifier.
        /// </summary>
        public Guid MyaId { get; set; }

        /// <summary>
        /// Gets or sets the wanted position.
        /// </summary>
        public int WantedPosition { get; set; }

        /// <summary>
        /// Gets or sets the category identifier.
        /// </summary>
        public Guid CatId { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Moblock
{
    using Eltaria.DataObject.Moblock.Config;
    using System.Collections.Generic;

    /// <summary>
    /// Carries the full list of configs sent by the client for the update.
    /// </summary>
    public class MoblockConfigUpdateRequest
    {
        public List<MoblockConfigSdo> MoblockConfigs { get; set; }
    }
}
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Media
{
    using System;

    /// <summary>
    /// Bloburi is the blob the SAS key is requested for, within group GroupId.
    /// </summary>
    public class FineUploaderSasKeyRequest
    {
        public string Bloburi { get; set; }
        public Guid GroupId { get; set; }
    }
}
