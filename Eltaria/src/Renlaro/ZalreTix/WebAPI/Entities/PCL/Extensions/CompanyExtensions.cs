/*
 * Turns a company's stored settings into a feature-flag object for clients, and turns a
 * per-network dictionary of action availability into a flat set of allowed-action flags. The two
 * extension methods are independent and share no state. The settings method reads each flag by
 * setting name, then derives a few values from combinations of settings or from parsed text
 * values. The actions method starts from a new result object and fills in flags only for the
 * networks it finds in the dictionary.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Extensions;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.User.Gdpr;
using Eltaria.DataObject.UserPublishing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Extensions
{
    /// <summary>
    /// Static holder for the extension methods; it keeps no fields, so calls can happen in any
    /// order.
    /// </summary>
    public static class CompanyExtensions
    {
        /// <summary>
        /// Callers must handle a null return, which happens when the company has no settings
        /// collection. The upMode argument is copied straight into the result and is not read from
        /// the company.
        /// </summary>
        public static CompanyParameters GetCompanyParameters(this Company company, UserPublishingModeSdo upMode)
        {
            // This guard also protects the direct CompanySettings queries further down, which
            // would otherwise run FirstOrDefault on a null collection.
            if (company.CompanySettings == null)
            {
                return null;
            }

            // Most properties come from one IsEnabled lookup each, keyed by a setting name that
            // sometimes differs from the property name, for example IsAdminDashboardEnabled reads
            // UseNewReports. MaximumAIGeneratedContentForPopinSession is the only value read with
            // GetInt.
            var toReturn = new CompanyParameters()
            {
                UserPublishingMode = upMode,
                IsQuizzV2FeatureEnabled = company.IsEnabled(FrontCompanySettingName.IsQuizzV2FeatureEnable),
                IsCommentEnabled = company.IsEnabled(FrontCompanySettingName.AllowCommentEditingOnShare), //allowCommenOnShare
                IsCrossSharingEnabled = company.IsEnabled(FrontCompanySettingName.AllowCrossSharing),  //show_cross_share_checkbox #CrossReferences
                IsBadgeEnabled = company.IsEnabled(FrontCompanySettingName.IsBadgeEnable),  //isBadgeEnable            
                IsUserDetailPageEnabled = company.IsEnabled(FrontCompanySettingName.IsUserDetailPageEnabled),  //isUserDetailPageactivated
                IsNewsFeedEnabled = company.IsEnabled(FrontCompanySettingName.IsNewsFeedEnabled),  //isNewsFeedactivated
                IsUscIdeaEnabled = company.IsEnabled(FrontCompanySettingName.IsUscIdeaEnabled),  //uscIdee
                IsUscImageEnabled = company.IsEnabled(FrontCompanySettingName.IsUscImageEnabled),  //uscImage
                IsUscLinkEnabled = company.IsEnabled(FrontCompanySettingName.IsUscLinkEnabled),  //uscLink
                AuthorizeMobileUgcModeration = company.IsEnabled(FrontCompanySettingName.AuthorizeMobileUgcModeration),  //IsMobileModerationUIEnabled
                CanUseMobileNativeShare = company.IsEnabled(FrontCompanySettingName.EnableNativeSharesOnMobile),  //IsMobileNativeShareEnabled
                IsWechatMobileEnabled = company.IsEnabled(FrontCompanySettingName.IsWechatMobileEnabled),  //IsWechatMobileEnabled
                CompetitionsEnabled = company.IsEnabled(FrontCompanySettingName.EnableCompetions),
                IsCompanyPageShareEnabled = company.IsEnabled(FrontCompanySettingName.AllowAdminToShareOnCompanyPage),
                AreInvitationsEnabled = company.IsEnabled(FrontCompanySettingName.IsWallInvitationOn),  //IsWallInvitationOn
                IsInviteExternalUsersByMembers = company.IsEnabled(FrontCompanySettingName.InviteExternalUsersByMembers),
                IsMobileUserDirectoryEnabled = company.IsEnabled(FrontCompanySettingName.IsMobileUserDirectoryEnabled),  //isMobileUserDirectoryEnabled
                IsMobileMultiUploadPhotoEnabled = company.IsEnabled(FrontCompanySettingName.IsMobileMultiUploadPhotoEnabled),  //isMobileMultiUploadPhotoEnabled
                IsBookmarkChannelEnabled = company.IsEnabled(FrontCompanySettingName.IsBookmarkChannelEnabled),  //isMobileBookmarkChannelEnabled                                                                       
                IsForestEnabled = company.IsEnabled(FrontCompanySettingName.EnableForests),  //isForestEnabled
                CanSubmitGifUgc = company.IsEnabled(FrontCompanySettingName.MobileAllowGifUgc), //canSubmitGifUgc
                IsMobileDiagnosticEnabled = company.IsEnabled(FrontCompanySettingName.IsMobileDiagnosticEnabled),  //isMobileDiagnosticEnabled
                IsChatEnabled = company.IsEnabled(FrontCompanySettingName.IsChatRoomEnabled),  //isChatEnabled
                IsPrivateChatEnabled = company.IsEnabled(FrontCompanySettingName.IsPrivateChatEnabled),  //isPrivateChatEnabled
                AreQuietHoursEnabled = company.IsEnabled(FrontCompanySettingName.AreQuietHoursEnabled),  //areQuietHoursEnabled
                AreChatGifEnabled = company.IsEnabled(FrontCompanySettingName.AreChatGifEnabled),  //areChatGifEnabled
                IsEncryptedChatEnabled = company.IsEnabled(FrontCompanySettingName.IsEncryptedChatEnabled),  //isEncryptedChatEnabled
                IsAdminDashboardEnabled = company.IsEnabled(FrontCompanySettingName.UseNewReports),  //isAdminDashboardEnabled
                IsMyAppsEnabled = company.IsEnabled(FrontCompanySettingName.IsMyAppsFeatureEnable),  //isMyAppsEnabled
                IsShareToCMSEnabled = company.IsEnabled(FrontCompanySettingName.IsShareCmsFeatureEnabled),  //isShareToCMSEnable
                IsMobileChatAudioEnabled = company.IsEnabled(FrontCompanySettingName.IsMobileChatAudioEnabled),  //isMobileChatAudioEnable
                IsUserRequestEnabled = company.IsEnabled(FrontCompanySettingName.UserRequestEnabled),  //isUserRequestEnable
                IsMobileDndEnabled = company.IsEnabled(FrontCompanySettingName.IsMobileDndEnabled),  //isMobileDndEnabled
                IsKudosEnabled = company.IsEnabled(FrontCompanySettingName.IsKudosEnabled),  //isKudosEnabled
                IsSMSAlertsEnabled = company.IsEnabled(FrontCompanySettingName.IsSMSAlertsEnabled),  //isSMSAlertsEnabled
                IsSMSEnabled = company.IsEnabled(FrontCompanySettingName.IsSMSEnabled),  //isSMSEnabled
                IsTrustedUserPasswordRecoveryEnabled = company.IsEnabled(FrontCompanySettingName.IsTrustedUserPasswordRecoveryEnabled),  //TrustedUserPasswordRecoveryEnable
                IsMobileWallV2Enabled = company.IsEnabled(FrontCompanySettingName.IsMobileWallV2Enabled),
                ForceWalAndPostV2 = company.IsEnabled(FrontCompanySettingName.ForceWalAndPostV2),
                IsKudosSingleRecipientMode = company.IsEnabled(FrontCompanySettingName.IsKudosSingleRecipientMode),  //kudosSinglerecipientMode
                IsLiveEventPostTypeEnabled = company.IsEnabled(FrontCompanySettingName.IsLiveEventPostTypeEnabled),  //IsLiveEventPostTypeEnabled
                ReportContentEnabled = company.IsEnabled(FrontCompanySettingName.ReportContentEnabled),
                ReportUserEnabled = company.IsEnabled(FrontCompanySettingName.ReportUserEnabled),
                BlockUserEnabled = company.IsEnabled(FrontCompanySettingName.BlockUserEnabled),
                EnableTwitterSharePlugin = company.IsEnabled(FrontCompanySettingName.EnableTwitterSharePlugin),
                IsGenerateContentWithOpenAIEnabled = company.IsEnabled(FrontCompanySettingName.EnabledAIGenerationForSharing),
                MaximumAIGeneratedContentForPopinSession = company.GetInt(FrontCompanySettingName.MaximumAIGeneratedContentForPopinSession),
                EnableExternalSearch = company.IsEnabled(FrontCompanySettingName.EnableExternalSearch),
                EnableMS365Search = company.IsEnabled(FrontCompanySettingName.EnableMS365Search)
            };

            // Both flags first take the "choice required" value. If it is true, the channels are
            // mandatory and visible, and the next block is skipped. If it is false, visibility is
            // recomputed: with ChoiceDisabled false the channels are visible but optional, and
            // with ChoiceDisabled true both flags end up false.
            toReturn.IsUgcChannelsMandatory = toReturn.IsUgcChannelsVisible = company.IsEnabled(FrontCompanySettingName.IsUgcChannelChoiceRequired);
            // The disabled setting is only consulted when the choice is not mandatory. That makes
            // "required" win when both settings are on.
            if(!toReturn.IsUgcChannelsMandatory)
            {
                toReturn.IsUgcChannelsVisible = !company.IsEnabled(FrontCompanySettingName.IsUgcChannelChoiceDisabled);
            }

            // The match is an exact Name comparison, and only the first matching entry is used if
            // names repeat.
            CompanySetting setting = company.CompanySettings.FirstOrDefault(s => s.Name == FrontCompanySettingName.PrivacyProfileDeletionMode);
            // The value is parsed case-insensitively, so "NONE" parses to none and gives false.
            // Unparseable text or a missing setting also gives false. Only a parsed mode other
            // than none enables GDPR user requests.
            if (setting!=null  &&
                Enum.TryParse(setting.Value,true, out PrivacyDeletionModeSdo mode) &&
                mode != PrivacyDeletionModeSdo.none)
            {
                toReturn.IsGdprUserRequestEnabled = true;
            }
            else
            {
                toReturn.IsGdprUserRequestEnabled = false;
            }

            // A single setting both switches scheduling on and holds the day limit. The string "0"
            // means off.
            setting = company.CompanySettings.FirstOrDefault(s => s.Name == FrontCompanySettingName.AllowPostShareSchedulingMaxDays);
            // The comparison is textual, so only the exact string "0" takes the else branch. A
            // value such as "00" passes this check, parses to 0, and leaves scheduling enabled
            // with 0 days.
            if (setting!=null && setting.Value != "0")
            {
                // Scheduling is marked enabled before parsing, so a parse failure has to turn it
                // back off.
                toReturn.IsSchedulingEnabled = true;
                try
                {
                    // For example, "30" gives enabled with 30 days. A null value makes int.Parse
                    // throw, and that exception is caught below.
                    toReturn.SchedulingMaxDays = int.Parse(setting.Value);
                }
                catch(Exception)
                {
                    // On failure SchedulingMaxDays is not assigned here, so it keeps whatever the
                    // CompanyParameters constructor gave it.
                    toReturn.IsSchedulingEnabled = false;
                }
            }
            else
            {
                // Both fields are set explicitly here, so a missing setting and a "0" setting
                // produce the same result.
                toReturn.IsSchedulingEnabled = false;
                toReturn.SchedulingMaxDays = 0;
            }

            toReturn.IsSearchEnabled = toReturn.IsSearchExternalEnabled = true; //always displaying search button, let the mobile to handle if the search is visible 
            return toReturn;
           
        }


        /// <summary>
        /// Flattens availability per social network into one boolean pair per network, plus a
        /// comment flag for LinkedIn. A network absent from the dictionary leaves its flags as the
        /// SocialNetworkAllowedActions constructor sets them.
        /// </summary>
        public static SocialNetworkAllowedActions GetAllowedActions(this IDictionary<SocialNetworkNameSdo, NetworkActionPCL> actions)
        {
            SocialNetworkAllowedActions toReturn = new SocialNetworkAllowedActions();
            // A null dictionary returns the untouched new instance instead of throwing, so callers
            // always get a non-null result.
            if (actions == null)
            {
                return toReturn;
            }

            
            
            // The lookup scans the pairs with FirstOrDefault instead of using the indexer. A
            // missing key then yields a default pair whose Value is null, so there is no
            // KeyNotFoundException, and the block below is skipped.
            NetworkActionPCL socialAction = actions.FirstOrDefault(a => a.Key == SocialNetworkNameSdo.facebook).Value;
            if (socialAction != null)
            {
                // Only the enabled availability counts. Any other availability value maps to
                // false.
                toReturn.CanLikeFacebook = socialAction.LikeAvailable == NetworkActionAvailabilityPCL.enabled;
                toReturn.CanShareFacebook = socialAction.ShareAvailable == NetworkActionAvailabilityPCL.enabled;
            }

            // Twitter is handled the same way as Facebook, with its own like and share flags.
            socialAction = actions.FirstOrDefault(a => a.Key == SocialNetworkNameSdo.twitter).Value;
            if (socialAction != null)
            {
                toReturn.CanLikeTwitter = socialAction.LikeAvailable == NetworkActionAvailabilityPCL.enabled;
                toReturn.CanShareTwitter = socialAction.ShareAvailable == NetworkActionAvailabilityPCL.enabled;
            }

            // VKontakte follows the same like and share pattern.
            socialAction = actions.FirstOrDefault(a => a.Key == SocialNetworkNameSdo.vkontakte).Value;
            if (socialAction != null)
            {
                toReturn.CanLikeVKontakte = socialAction.LikeAvailable == NetworkActionAvailabilityPCL.enabled;
                toReturn.CanShareVKontakte = socialAction.ShareAvailable == NetworkActionAvailabilityPCL.enabled;
            }

            // LinkedIn is the only network in this method that also maps CommentAvailable.
            socialAction = actions.FirstOrDefault(a => a.Key == SocialNetworkNameSdo.linkedin).Value;
            if (socialAction != null)
            {
                toReturn.CanLikeLinkedIn = socialAction.LikeAvailable == NetworkActionAvailabilityPCL.enabled;
                toReturn.CanShareLinkedIn = socialAction.ShareAvailable == NetworkActionAvailabilityPCL.enabled;
                toReturn.CanCommentLinkedIn = socialAction.CommentAvailable == NetworkActionAvailabilityPCL.enabled;
            }

            // Instagram follows the same like and share pattern.
            socialAction = actions.FirstOrDefault(a => a.Key == SocialNetworkNameSdo.instagram).Value;
            if (socialAction != null)
            {
                toReturn.CanLikeInstagram = socialAction.LikeAvailable == NetworkActionAvailabilityPCL.enabled;
                toReturn.CanShareInstagram = socialAction.ShareAvailable == NetworkActionAvailabilityPCL.enabled;
            }

            // Xing is looked up here, and both its like and share flags are set.
            socialAction = actions.FirstOrDefault(a => a.Key == SocialNetworkNameSdo.xing).Value;
            if (socialAction != null)
            {
                toReturn.CanLikeXing = socialAction.LikeAvailable == NetworkActionAvailabilityPCL.enabled;
                toReturn.CanShareXing = socialAction.ShareAvailable == NetworkActionAvailabilityPCL.enabled;
            }

            socialAction = actions.FirstOrDefault(a => a.Key == SocialNetworkNameSdo.xing).Value;
            if (socialAction != null)
            {
                toReturn.CanShareXing = socialAction.ShareAvailable == NetworkActionAvailabilityPCL.enabled;
            }

            // The result reflects only the networks checked above. Any other keys in the
            // dictionary are ignored.
            return toReturn;
        }

    }
}
