/*
 * Defines the company data the Web API sends to clients: short and full company descriptions,
 * registration and launch-screen details, a large set of feature flags, and per-network social
 * action permissions. Company extends CompanyLight and keeps a list of name/value settings. Its
 * two lookup methods scan that list by name and turn the stored string into a boolean or an
 * integer when asked. CompanyParameters gathers the feature booleans plus a nested
 * FeaturesConfigurations object of optional numeric limits. Registration details start with an
 * empty policies list, which an extension method can later replace with a policies payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Company.CompanySocialNetwork;
using Eltaria.DataObject.Company.Enumerations;
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.Company.CopSettings.Enums;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Clients;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Categories;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.PrivacySettings;
using Eltaria.DataObject.UserPublishing;
using Eltaria.DataObject.PrivacySettings;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.Leaderboards;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.Common.Public.Enumerations;
using Eltaria.DataObject.UserGroup;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies
{
    /// <summary>
    /// Minimal company identity that serves as the base of Company: id, display name, logo,
    /// permalink and four more Guid identifiers held as plain values.
    /// </summary>
    public class CompanyLight
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string LogoUrl { get; set; }
        public string Permalink { get; set; }
        public Guid MyEltariaIdentifier { get; set; }
        public Guid NewsIdentifier { get; set; }
        public Guid BuzzIdentifier { get; set; }
        public Guid MyBookmarksIdentifier { get; set; }

    }

    /// <summary>
    /// Full company description. Front-facing settings are kept as a name/value list rather than
    /// typed properties, and are read through IsEnabled and GetInt.
    /// </summary>
    public class Company : CompanyLight
    {
        public string TimeZone { get; set; }
        public string PlatformNameForDisplay { get; set; }
        public bool IsDefaultCompanyForUser { get; set; }

        /// <summary>
        /// IsEnabled and GetInt both call FirstOrDefault on this list, so it must be assigned
        /// before either is used. When two entries share a name, the first one wins.
        /// </summary>
        public IEnumerable<CompanySetting> CompanySettings { get; set; }      
        /// <summary>
        /// Reads a setting as an on/off flag. Only the exact string "1" counts as on, so values
        /// such as "0" or "true" give false. When no entry has this name, the caller's default is
        /// returned. Example: with no entry and defaultIsOn true, the result is true; an entry
        /// whose Value is "1" gives true whatever the default.
        /// </summary>
        public bool IsEnabled(FrontCompanySettingName frontCompanySettingName, bool defaultIsOn = false)
        {
            var setting = CompanySettings.FirstOrDefault(s => s.Name == frontCompanySettingName);
            if (setting == null)
                return defaultIsOn;
            else
                return setting.Value == "1";
        }
        /// <summary>
        /// Returns 0 when no entry has this name. An existing entry is parsed with int.Parse, so
        /// "12" gives 12, while a non-numeric or null value throws instead of falling back to 0. A
        /// missing setting and one stored as "0" give the same result.
        /// </summary>
        public int GetInt(FrontCompanySettingName frontCompanySettingName)
        {
            var setting = CompanySettings.FirstOrDefault(s => s.Name == frontCompanySettingName);
            if (setting == null)
                return 0;
            return int.Parse(setting.Value);
        }
        
        public IEnumerable<PrivacySettingValueSdo> CompanyPrivacySettings { get; set; }

        [Obsolete("Jules: pas utilisé côté mobile, commenté")]
        public IDictionary<SocialNetworkNameSdo, NetworkActionPCL> AllowedNetworkActions { get; set; }
        public Dictionary<string, NetworkEndorsementSettingSdo> EndorsementSettings { get; set; }

        public UgcShareMode UgcShareMode { get; set; }
        public bool UgcChannelMandatory { get; set; }
        
        public bool IsCreatedContentLinkEditableForSharePopin { get; set; }

        [Obsolete("Passer par le Endoind dédié")]
        public IEnumerable<CategoryLightSdo> Categories { get; set; }

        public bool UserSelectChannelsInRegisterProcess { get; set; }

        public bool IsOpenEltaria { get; set; }

        public string SupportEmail { get; set; }
    }

    /// <summary>
    /// The post-limit members are nullable, so they can stay null instead of carrying 0 or a date.
    /// Id is a public field, while every other member is a property.
    /// </summary>
    public class CompanyDetail
    {
        public Guid Id;
        public int? MaxNumberOfPost { get; set; }
        public string Name { get; set; }
        public string Permalink { get; set; }
        public DateTime? PostLimitDate { get; set; }
        public string Logo { get; set; }
        public string CompanyUrl { get; set; }
        public string YammerNetwork { get; set; }
        public bool IsPasswordNeededOnRegistrationByCode { get; set; }
        /// <summary>
        /// Lets an instance print as its company name; returns null when Name is unset.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Company details used during user registration: opt-in modes and their labels, which
    /// registration steps are needed, legal policies and per-field profile settings.
    /// </summary>
    public class CompanyDetailForRegistration
    {
        public Guid Id;
        public string Name { get; set; }
        public string Permalink { get; set; }
        public string Logo { get; set; }
        public string CompanyUrl { get; set; }
        public string UserBio { get; set; }
        public OptInNotificationsTypeSdo OptInNotificationsType { get; set; }
        public OptInNotificationsTypeSdo OptInNewslettersType { get; set; }
        public string OptInExplanation { get; set; }
        public string IsDailyEmailWantedLabel { get; set; }
        public string IsDailyNewPostsEmailWantedLabel { get; set; }
        public bool IsPasswordNeededOnRegistrationByCode { get; set; }
        public bool NeedSelectChannels { get; set; }
        public bool NeedSelectCountry { get; set; }
        public bool IsOnTrustedUserRegistrationProcess { get; set; }

        /// <summary>
        /// Starts as an empty list, so readers get a non-null collection even if
        /// FillWithPoliciesDatas is never called or returns early.
        /// </summary>
        public List<Eltaria.DataObject.Legal.PoliciesItemInfosSdo> Policies { get; set; } = new List<Eltaria.DataObject.Legal.PoliciesItemInfosSdo>();
        public bool CanDisplayRecoveryEmail { get; set; }
        /// <summary>
        /// Unlike Policies, this list and FieldSettings have no initializer and stay null until
        /// they are assigned.
        /// </summary>
        public List<CompanyUserRegistrationInfoSdo> CompanyUserRegistrationInfos { get; set; }
        public List<Eltaria.DataObject.User.Profile.UserProfileFieldSettingsSdo> FieldSettings { get; set; }
        public override string ToString()
        {
            return Name;
        }
    }

    public static class CompanyDetailForRegistrationExtensions
    {
        /// <summary>
        /// Puts the payload's policy list onto the registration details. The list object itself is
        /// assigned, not copied, so later changes to infos.Policies show through company.Policies.
        /// A null infos.Policies replaces the empty default with null.
        /// </summary>
        public static void FillWithPoliciesDatas(this CompanyDetailForRegistration company, Eltaria.DataObject.Legal.PoliciesInfosSdo infos)
        {
            // If either argument is null the call does nothing, and Policies keeps whatever it
            // held: the empty list for a fresh instance.
            if (company == null || infos == null) return;
            company.Policies = infos.Policies;
        }
    }


    public class CompanyLaunchDetail
    {
        public Guid Id;
        public string Name { get; set; }
        public string Permalink { get; set; }
        public string Logo { get; set; }
        public string LaunchBackgroundUrl { get; set; }
        public string LaunchPrimaryColorCode { get; set; }
        public string LaunchSecondaryColorCode { get; set; }
        public bool DisplayLogo { get; set; }
        public bool DisplayName { get; set; }

        public Eltaria.DataObject.AuthAndRegister.AccessFormTheme Theme { get; set; }


    }

    /// <summary>
    /// Feature switches sent as one flat object of booleans and a few numbers. Several members
    /// carry Obsolete attributes whose messages name the member or rule to use instead.
    /// </summary>
    public class CompanyParameters
    {
        public bool IsUserCommentRemovalEnabled { get; set; }
        public bool IsUserPostArchivingEnabled { get; set; }
        public bool IsQuizzV2FeatureEnabled { get; set; }
        [Obsolete("Utiliser LeaderboardDisplayType != Disabled")]
        public bool IsGamingEnabled { get; set; }
        [Obsolete("Utiliser LeaderboardDisplayType et ses méthodes d'extension")]
        public bool IsLeaderboardEnabled { get; set; }
        [Obsolete("Utiliser LeaderboardDisplayType et ses méthodes d'extension")]
        public bool IsLeaderboardDisplayForcedForAdmins { get; set; }
        public bool IsCrossSharingEnabled { get; set; }
        public bool IsCommentEnabled { get; set; }
        public CompetitionTypeSdo? CompetitionType { get; set; }
        public bool IsSchedulingEnabled { get; set; }
        public int SchedulingMaxDays { get; set; }
        [Obsolete("Jules: pas utilisé côté mobile")]
        public SocialNetworkAllowedActions AllowedActions { get; set; }
        public LeaderboardDisplayConfigSdo LeaderboardDisplayConfig { get; set; }
        [Obsolete("Toujours actif")]
        public bool IsSearchEnabled { get; set; }
        [Obsolete("Toujours actif")]
        public bool IsSearchExternalEnabled { get; set; }
        public bool IsBadgeEnabled { get; set; }
        public bool IsUserDetailPageEnabled { get; set; }
        public bool IsNewsFeedEnabled { get; set; }
        public bool IsUgcChannelsMandatory { get; set; }
        public bool IsUgcChannelsVisible { get; set; }
        public bool IsUscIdeaEnabled { get; set; }
        public bool IsUscImageEnabled { get; set; }
        public bool IsUscLinkEnabled { get; set; }
        [Obsolete("N'a plus de sens depuis que l'auto-fill est désactivé")]
        public bool IsTwitterCutEnabled { get; set; }
        public bool AuthorizeMobileUgcModeration { get; set; }
        public bool CanUseMobileNativeShare { get; set; }
        public bool AreChallengeEnabled { get; set; }
        public bool IsWechatMobileEnabled { get; set; }
        [Obsolete("Plus utilisé")]
        public bool IsFacebookShareMode2018 { get; set; } = true;
        [Obsolete("Plus utilisé")]
        public bool IsFacebookCompanyPagePermissionGranted { get; set; } = true;
        public UserPublishingModeSdo UserPublishingMode { get; set; }
        [Obsolete("Plus utilisé")]
        public bool LabMobileEnabled { get; set; }
        [Obsolete("Plus utilisé")]
        public bool LabMobileNewHome { get; set; }
        [Obsolete("Plus utilisé")]
        public bool LabMobileHomeMyEltaria { get; set; }
        public bool CompetitionsEnabled { get; set; }
        public bool IsCompanyPageShareEnabled { get; set; }
        public bool AreInvitationsEnabled { get; set; }
        public bool IsInviteExternalUsersByMembers { get; set; }
        public bool IsMobileUserDirectoryEnabled { get; set; }
        public bool IsMobileMultiUploadPhotoEnabled { get; set; }
        public bool IsBookmarkChannelEnabled { get; set; }
        public bool IsForestEnabled { get; set; }
        public bool IsAdminDashboardEnabled { get; set; }
        public bool CanSubmitGifUgc { get; set; }
        public bool IsMobileDiagnosticEnabled { get; set; }
        public bool IsChatEnabled { get; set; }
        public bool IsPrivateChatEnabled { get; set; }
        [Obsolete("on affichera jamais le menu - tout passera par les tuiles")]
        public bool ShowSmcMenu { get; set; }
        [Obsolete("Utiliser IsMediaLibraryEnabled")]
        public bool IsDocumentRepositoryEnabled { get; set; }
        public bool IsMediaLibraryEnabled { get; set; }
        public bool AreQuietHoursEnabled { get; set; }
        public bool AreChatGifEnabled { get; set; }
        public bool IsGdprUserRequestEnabled { get; set; }
        public bool IsEncryptedChatEnabled { get; set; }
        public bool IsMyAppsEnabled { get; set; }
        public bool IsShareToCMSEnabled { get; set; }
        public bool IsMobileChatAudioEnabled { get; set; }
        public bool IsMobileDndEnabled { get; set; }
        public bool IsKudosEnabled { get; set; }
        public bool IsUserRequestEnabled { get; set; }
        public bool IsSMSAlertsEnabled { get; set; }
        public bool IsSMSEnabled { get; set; }
        public bool IsTrustedUserPasswordRecoveryEnabled { get; set; }
        public bool IsMobileWallV2Enabled { get; set; }
        [Obsolete("Plus utilisé")]
        public bool IsMobilePostV2Enabled { get; set; }
        public bool ForceWalAndPostV2 { get; set; }
        public bool IsKudosSingleRecipientMode { get; set; }
        public bool IsLiveEventPostTypeEnabled { get; set; }
        public bool ReportContentEnabled { get; set; }
        public bool ReportUserEnabled { get; set; }
        public bool BlockUserEnabled { get; set; }
        public bool ForceEdgeBrowser { get; set; }
        public bool EnableTwitterSharePlugin { get; set; }
        public bool IsGenerateContentWithOpenAIEnabled { get; set; }
        public int MaximumAIGeneratedContentForPopinSession { get; set; }        
        /// <summary>
        /// Has no initializer, so it is null unless whoever builds this object assigns it; readers
        /// should check for null before reading its limits.
        /// </summary>
        public FeaturesConfigurations FeaturesConfigurations { get; set; }
        [Obsolete("Toujours actif")]
        public bool IsMentionEnabled { get; set; } = true;
        public bool EnableExternalSearch { get; set; }
        public bool EnableMS365Search { get; set; }
        public bool EnableBonuslyForUser { get; set; }
        public bool EnablePraiseBonusly { get; set; }
    }

    /// <summary>
    /// One boolean per network and action pair. Only LinkedIn has a comment flag, and Yammer has
    /// only a share flag. CompanyParameters exposes an instance through AllowedActions.
    /// </summary>
    public class SocialNetworkAllowedActions
    {
        public bool CanShareTwitter { get; set; }
        public bool CanLikeTwitter { get; set; }
        public bool CanShareFacebook { get; set; }
        public bool CanLikeFacebook { get; set; }
        public bool CanShareVKontakte { get; set; }
        public bool CanLikeVKontakte { get; set; }
        public bool CanShareLinkedIn { get; set; }
        public bool CanLikeLinkedIn { get; set; }
        public bool CanCommentLinkedIn { get; set; }
        public bool CanLikeInstagram { get; set; }
        public bool CanShareInstagram { get; set; }
        public bool CanShareXing { get; set; }
        public bool CanLikeXing { get; set; }
        public bool CanShareYammer { get; set; }
    }

    //Fonctionnalités réclamant une ou plusieurs données de config interne (ne figurant pas dans les dico de paramètres front) pour s'exécuter
    public class FeaturesConfigurations
    {
        /// <summary>
        /// Each limit is nullable, which keeps "no value" distinct from 0. This type does not fix
        /// the units.
        /// </summary>
        public int? MobileVideoMaxUploadSize { get; set; }
        public int? MobileImageMaxUploadSize { get; set; }
        public int? ChatAudioMessageMaxDuration { get; set; }
        public int? ChatDocumentMaxUploadSize { get; set; }
        public int? ChatMaxParticipantsPerRoom { get; set; }
    }

    //on ne conserve que les settings pour lesquels le frontal doit pouvoir réagir.
    //Actuellement on est surtout sur des settings
    // -d'activation/défactivation de  fonctionnalités
    // - indicatifs de  versions d'implananation (v1, v2) pour ces fonctionnalités
    public class CompanySetting
    {
        /// <summary>
        /// Public fields rather than properties. Company.IsEnabled and Company.GetInt match entries
        /// on Name.
        /// </summary>
        public FrontCompanySettingName Name;
        /// <summary>
        /// Stored as text and interpreted by the reader: IsEnabled tests for "1", and GetInt parses
        /// the value as an integer.
        /// </summary>
        public string Value;
    }

    /// <summary>
    /// Entry for one company the user may access. It repeats CompanyLight's id, name, permalink and
    /// logo without inheriting from it, and adds a flag marking the user's default company.
    /// </summary>
    public class UserAuthorizedCompanies
    {
        public bool IsDefaultCompanyForUser { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Permalink { get; set; }
        public string LogoUrl { get; set; }
    }

}
