/*
 * Works out which social share, like, reaction and comment buttons a post can show, and in what
 * state, through one lazily created shared instance. FormatShareButtons picks matching entries
 * from the post's WallAvailableActions for each network and sets enabled flags from the user's
 * social connections, the device and company parameters. It then clears states that in-app
 * settings turn off, and finally marks each remaining share button SCHEDULED, ON or OFF from the
 * post's scheduled, shared and liked maps. The private lookup helpers read those maps by the
 * network name's ToString() and fall back to false on a missing key or any exception.
 * GetEndorsementSetting separately maps a company's per-network endorsement configuration to an
 * EndorsementSetting, defaulting to Disable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Company.CompanySocialNetwork;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Configuration.ConfigurationSettings;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.SocialActions;

namespace Eltaria.Mobile.Core.Services.SocialNetworks
{
    /// <summary>
    /// This class is in charge of calculating the available social buttons that could be shown in a post
    /// </summary>
    internal class SocialShareFactoryService : ServiceBase
    {
        /// <summary>
        /// Created on the first read of Instance and kept from then on; nothing here resets it.
        /// </summary>
        private static SocialShareFactoryService _instance;

        /// <summary>
        /// Lock object that guards creation of the single instance.
        /// </summary>
        private static readonly object Instancelock = new object();

        /// <summary>
        /// Can be read from anywhere: the first read creates the instance, and later reads return
        /// that same object.
        /// </summary>
        public static SocialShareFactoryService Instance
        {
            get
            {
                // Double-checked locking. The outer test skips the lock once the instance exists,
                // and the inner test stops a thread that waited on the lock from creating a second
                // instance.
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new SocialShareFactoryService();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Returns the endorsement type and tag configured for one network. It falls back to type
        /// Disable with no tag when the dictionary is null, has no entry for the network, holds a
        /// blank config, or holds a config that does not parse.
        /// </summary>
        public EndorsementSetting GetEndorsementSetting(SocialNetworkNameSdo targetNetwork, Dictionary<string, NetworkEndorsementSettingSdo> companyEndorsementSettings)
        {
            var endorsementSetting = new EndorsementSetting() { Type = Eltaria.DataObject.Company.Enumerations.EndorsementTypeSdo.Disable };
            // A null dictionary is accepted and simply yields the Disable default.
            if (companyEndorsementSettings == null)
            {
                return endorsementSetting;
            }

            // Keys are compared with the lowercased enum name, so twitter looks for "twitter" and
            // EltariaBlog for "eltariablog"; a key that differs in case is not found. With no
            // match, FirstOrDefault yields a default pair whose Value is null, which the next test
            // catches.
            var snSetting = companyEndorsementSettings.FirstOrDefault(n => n.Key == targetNetwork.ToString().ToLowerInvariant());
            if (snSetting.Value == null)
            {
                return endorsementSetting;
            }

            // A blank or whitespace-only config is treated the same as a missing one.
            if (string.IsNullOrWhiteSpace(snSetting.Value.EndorsementConfig))
            {
                return endorsementSetting;
            }

            // This Enum.TryParse overload is case-sensitive, so text that differs in case from
            // every member keeps the Disable default; as with any Enum.TryParse call, a numeric
            // string also parses.
            if (
                !Enum.TryParse(snSetting.Value.EndorsementConfig,
                    out Eltaria.DataObject.Company.Enumerations.EndorsementTypeSdo targetType))
            {
                return endorsementSetting;
            }
            // The tag is copied only after a successful parse, so the Disable default never
            // carries a tag.
            endorsementSetting.Type = targetType;
            endorsementSetting.EndorsementTag = snSetting.Value.EndorsementTagValue;

            return endorsementSetting;
        }

        /// <summary>
        /// Builds the button set for one post, or returns an empty ShareButtonsStates when the
        /// post, the app's connection status or the post's available actions is null. Otherwise it
        /// runs three passes in order: select actions and set enabled flags, null out states that
        /// app settings disable, then assign SCHEDULED, ON or OFF to the states that remain.
        /// </summary>
        public ShareButtonsStates FormatShareButtons(
            EltariaPostSdo post)
        {
            var shareStates = new ShareButtonsStates();

            // Connection status is null-checked here because the enabled-flag pass below reads it
            // many times without checking again.
            if (post == null || EltariaApp.Instance.UserSocialConnectionsStatus == null)
                return shareStates;

            if (post.WallAvailableActions == null)
                return shareStates;


            // Materialised once, so the many Find and Where scans below run over a List instead of
            // re-enumerating the source.
            var postsocialOptions = post.WallAvailableActions.ToList();

            // Twitter share button
            shareStates.TwitterShareState = postsocialOptions.Find(
                s =>
                    s.Network == SocialNetworkNameSdo.twitter && s.Type == SocialButtonTypeSdo.Share);
            // Like entries are split three ways. Two or more become TwitterReactions and leave
            // TwitterLikeState untouched; exactly one becomes TwitterLikeState; none sets
            // TwitterLikeState to null.
            var twitterReactions = postsocialOptions.Where(s => s.Network == SocialNetworkNameSdo.twitter && s.Type == SocialButtonTypeSdo.Like).ToList();
            if (twitterReactions.Count() > 1)
                shareStates.TwitterReactions = twitterReactions;
            else
                shareStates.TwitterLikeState =
                    twitterReactions != null ? twitterReactions.FirstOrDefault() : null;

            // facebook share button
            shareStates.FacebookShareState = postsocialOptions.Find(
                s =>
                    s.Network == SocialNetworkNameSdo.facebook && s.Type == SocialButtonTypeSdo.Share);
            // Same split as Twitter: two or more facebook Like entries go to FacebookReactions,
            // otherwise the single entry, or null, goes to FacebookLikeState.
            var fbReactions = postsocialOptions.Where(s => s.Network == SocialNetworkNameSdo.facebook && s.Type == SocialButtonTypeSdo.Like).ToList();
            if (fbReactions != null && fbReactions.Count() > 1)
                shareStates.FacebookReactions = fbReactions;
            else
                shareStates.FacebookLikeState = fbReactions != null ? fbReactions.FirstOrDefault() : null;

            // LinkedIn button
            shareStates.LinkedInShareState = postsocialOptions.Find(
                s =>
                    s.Network == SocialNetworkNameSdo.linkedin && s.Type == SocialButtonTypeSdo.Share);

            // LinkedIn fills only a reaction list, and only when there are two or more Like
            // entries; a single LinkedIn Like entry is not kept in any property.
            var linkedinReactions = postsocialOptions.Where(s => s.Network == SocialNetworkNameSdo.linkedin && s.Type == SocialButtonTypeSdo.Like).ToList();
            if (linkedinReactions != null && linkedinReactions.Count() > 1)
                shareStates.LinkedinReactions = linkedinReactions;

            // Find returns the first matching comment action or null, and the null test leaves the
            // property at its default when there is none.
            var linkedinComment = postsocialOptions.Find(s => s.Network == SocialNetworkNameSdo.linkedin && s.Type == SocialButtonTypeSdo.Comment);
            if (linkedinComment != null)
                shareStates.LinkedinComment = linkedinComment;

            // Google share button
            shareStates.GoogleShareState = postsocialOptions.Find(
                s =>
                    s.Network == SocialNetworkNameSdo.google && s.Type == SocialButtonTypeSdo.CompanyShare);

            // Instagram share button
            shareStates.InstagramShareState = postsocialOptions.Find(
                s =>
                    s.Network == SocialNetworkNameSdo.instagram &&
                    s.Type == SocialButtonTypeSdo.Share);

            // Vkontakte, and below it Viadeo, Xing and Yammer, follow the Twitter pattern: one
            // share action plus either a reaction list or a single like state.
            shareStates.VkontakteShareState = postsocialOptions.Find(
                s =>
                    s.Network == SocialNetworkNameSdo.vkontakte && s.Type == SocialButtonTypeSdo.Share);

            var vkReactions = postsocialOptions.Where(s => s.Network == SocialNetworkNameSdo.vkontakte && s.Type == SocialButtonTypeSdo.Like).ToList();
            if (vkReactions != null && vkReactions.Count() > 1)
                shareStates.VkontakteReactions = vkReactions;
            else
                shareStates.VkontakteLikeState = vkReactions != null ? vkReactions.FirstOrDefault() : null;

            // viadeo share button
            shareStates.ViadeoShareState = postsocialOptions.Find(
                s =>
                    s.Network == SocialNetworkNameSdo.viadeo && s.Type == SocialButtonTypeSdo.Share);

            var viadeoReactions = postsocialOptions.Where(s => s.Network == SocialNetworkNameSdo.viadeo && s.Type == SocialButtonTypeSdo.Like).ToList();
            if (viadeoReactions != null && viadeoReactions.Count() > 1)
                shareStates.ViadeoReactions = viadeoReactions;
            else
                shareStates.ViadeoLikeState = viadeoReactions != null ? viadeoReactions.FirstOrDefault() : null;

            // xing share button
            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                // Xing actions are picked up only on Android. On other devices every Xing state
                // stays at its default, and the Xing flags are forced false further down.
                shareStates.XingShareState = postsocialOptions.Find(
                    s =>
                        s.Network == SocialNetworkNameSdo.xing && s.Type == SocialButtonTypeSdo.Share);
                var xingReactions = postsocialOptions.Where(s => s.Network == SocialNetworkNameSdo.xing && s.Type == SocialButtonTypeSdo.Like).ToList();
                if (xingReactions != null && xingReactions.Count() > 1)
                    shareStates.XingReactions = xingReactions;
                else
                    shareStates.XingLikeState = xingReactions != null ? xingReactions.FirstOrDefault() : null;
            }

            // yammer share button
            shareStates.YammerShareState = postsocialOptions.Find(
                s =>
                    s.Network == SocialNetworkNameSdo.yammer && s.Type == SocialButtonTypeSdo.Share);

            var yammerReactions = postsocialOptions.Where(s => s.Network == SocialNetworkNameSdo.yammer && s.Type == SocialButtonTypeSdo.Like).ToList();
            if (yammerReactions != null && yammerReactions.Count() > 1)
                shareStates.YammerReactions = yammerReactions;
            else
                shareStates.YammerLikeState = yammerReactions != null ? yammerReactions.FirstOrDefault() : null;

            // eltaria share button
            shareStates.EltariaShareState = postsocialOptions.Find(
                s =>
                    s.Network == SocialNetworkNameSdo.EltariaBlog && s.Type == SocialButtonTypeSdo.Share);

            // Like button
            shareStates.EltariaLikeState =
                postsocialOptions.Find(s => s.Network == SocialNetworkNameSdo.EltariaBlog && s.Type == SocialButtonTypeSdo.Like);

            // research
            if ((postsocialOptions.Any(s => s.Network == SocialNetworkNameSdo.EltariaSearch)))
            {
                // IsMailEnabled becomes true for any EltariaSearch entry of any type, but
                // MailShareState takes only the ShareOnSocialNetwork entry, so the flag can be
                // true while the state is null. WhatsApp and CMS below work the same way.
                shareStates.IsMailEnabled = true;
                shareStates.MailShareState = postsocialOptions.Find(
                    s =>
                        s.Network == SocialNetworkNameSdo.EltariaSearch && s.Type == SocialButtonTypeSdo.Share);
            }
            else
            {
                shareStates.IsMailEnabled = false;
            }

            if ((postsocialOptions.Any(s => s.Network == SocialNetworkNameSdo.whatsapp)))
            {
                shareStates.IsWhatsAppShareEnabled = true;
                shareStates.WhatsAppShareState = postsocialOptions.Find(
                    s =>
                        s.Network == SocialNetworkNameSdo.whatsapp && s.Type == SocialButtonTypeSdo.Share);
            }
            else
            {
                shareStates.IsWhatsAppShareEnabled = false;
            }

            // cms
            if ((postsocialOptions.Any(s => s.Network == SocialNetworkNameSdo.cms)))
            {
                shareStates.IsCmsShareEnabled = true;
                shareStates.CmsShareState = postsocialOptions.Find(
                    s =>
                        s.Network == SocialNetworkNameSdo.cms && s.Type == SocialButtonTypeSdo.Share);

            }
            else
            {
                shareStates.IsCmsShareEnabled = false;
            }


            // mobile native
            if ((postsocialOptions.Any(s => s.Network == SocialNetworkNameSdo.nativemobile)))
            {
                // Native mobile sharing is a flag only: any nativemobile entry, of any type, turns
                // it on, and no state object is kept.
                shareStates.IsNativeMobileEnabled = true;
            }
            else
            {
                shareStates.IsNativeMobileEnabled = false;
            }

            // internal link copy
            if ((postsocialOptions.Any(s => s.Network == SocialNetworkNameSdo.EltariaBlog && s.Type == SocialButtonTypeSdo.ShareOnCompanyNetworkLikEltariacopy)))
            {
                // Internal link copy needs an EltariaBlog entry of this specific copy type; other
                // EltariaBlog actions do not count.
                shareStates.InternalLinkCopyEnabled = true;
            }
            else
            {
                shareStates.InternalLinkCopyEnabled = false;
            }


            // settings has negative priority
            shareStates.IsTwitterLikeEnabled = shareStates.IsTwitterShareEnabled = EltariaApp.Instance.UserSocialConnectionsStatus.IsTwitterConnected;
            // Facebook share is enabled regardless of the user's connections. Twitter, LinkedIn,
            // Vkontakte, Viadeo, Yammer and Teams take their flags straight from the matching
            // connection.
            shareStates.IsFaceBookShareEnabled = true;
            // Google is the only network here whose flag also needs a state: the user must be
            // connected and a google CompanyShare action must exist. Google matches CompanyShare,
            // not Share, when its action is selected above.
            shareStates.IsGoogleShareEnabled = EltariaApp.Instance.UserSocialConnectionsStatus.IsGoogleConnected && shareStates.GoogleShareState != null;
            shareStates.IsLinkedInShareEnabled = EltariaApp.Instance.UserSocialConnectionsStatus.IsLinkedInConnected;
            // Sets only the Instagram like flag; the Instagram share flag is set further down from
            // the action and the post's media.
            shareStates.IsInstagramLikeEnabled = EltariaApp.Instance.UserSocialConnectionsStatus.IsInstagramConnected;
            shareStates.IsVkontakteLikeEnabled = shareStates.IsVkontakteShareEnabled = EltariaApp.Instance.UserSocialConnectionsStatus.IsVKontakteConnected;
            shareStates.IsViadeoLikeEnabled = shareStates.IsViadeoShareEnabled = EltariaApp.Instance.UserSocialConnectionsStatus.IsViadeoConnected;
            // Repeats the Android-only rule for Xing: off on other devices even when the user is
            // connected.
            if (EltariaApp.Instance.CurrentDevice.IsDroid)
                shareStates.IsXingShareEnabled = shareStates.IsXingLikeEnabled = EltariaApp.Instance.UserSocialConnectionsStatus.IsXingConnected;
            else
                shareStates.IsXingShareEnabled = shareStates.IsXingLikeEnabled = false;



            shareStates.IsYammerShareEnabled = shareStates.IsYammerLikeEnabled = EltariaApp.Instance.UserSocialConnectionsStatus.IsYammerConnected;
            // Wechat has no state object. Its flag is written only when some wechat entry exists,
            // and then needs both the company parameter and a non-empty WechatKey; with no entry,
            // the flag keeps the value ShareButtonsStates starts with.
            if (postsocialOptions.Find(s => s.Network == SocialNetworkNameSdo.wechat) != null)
            {
                shareStates.IsWechatShareEnabled = EltariaApp.Instance.CurrentCompanyParameters.IsWechatMobileEnabled && !string.IsNullOrEmpty(ApiKeys.WechatKey);
            }

            // The && short-circuits, so CanShareOnInstagram runs only when an Instagram Share
            // action exists.
            shareStates.IsInstagramShareEnabled = shareStates.InstagramShareState != null && CanShareOnInstagram(post);

            // Comes from app settings alone and does not depend on the post's actions.
            shareStates.IsFacebookWorkplaceShareEnabled = ApplicationSettingsManager.SocialNetworksSettings.UseFacebookWorkplaceShare;


            // Teams gets its state from the post and its enabled flag from the connection, as two
            // separate inputs.
            shareStates.TeamsShareState = postsocialOptions.Find(s => s.Network == SocialNetworkNameSdo.teams && s.Type == SocialButtonTypeSdo.Share);
            shareStates.IsTeamsShareEnabled = EltariaApp.Instance.UserSocialConnectionsStatus.IsTeamsConnected;


            // These lookups read the post's scheduled, shared and liked maps and do not depend on
            // shareStates, so they can run before the settings pass. Each returns false instead of
            // throwing when a map or key is missing.
            var isFacebookScheduled = IsScheduled(post, SocialNetworkNameSdo.facebook);
            var isTweetScheduled = IsScheduled(post, SocialNetworkNameSdo.twitter);
            var isLinkedInScheduled = IsScheduled(post, SocialNetworkNameSdo.linkedin);
            var isVkontkteScheduled = IsScheduled(post, SocialNetworkNameSdo.vkontakte);
            var isXingScheduled = IsScheduled(post, SocialNetworkNameSdo.xing);
            var isYammerScheduled = IsScheduled(post, SocialNetworkNameSdo.yammer);
            var isEltariaScheduled = IsScheduled(post, SocialNetworkNameSdo.EltariaBlog);
            var isCmsScheduled = IsScheduled(post, SocialNetworkNameSdo.cms);
            var isGoogleScheduled = IsScheduled(post, SocialNetworkNameSdo.google);
            var isTeamsScheduled = IsScheduled(post, SocialNetworkNameSdo.teams);

            var isFacebookDone = IsShareIsDone(post, SocialNetworkNameSdo.facebook);
            var isTweetDone = IsShareIsDone(post, SocialNetworkNameSdo.twitter);
            var isInstagramDone = IsShareIsDone(post, SocialNetworkNameSdo.instagram);
            var isLinkedInDone = IsShareIsDone(post, SocialNetworkNameSdo.linkedin);
            var isVkontkteDone = IsShareIsDone(post, SocialNetworkNameSdo.vkontakte);
            var isXingDone = IsShareIsDone(post, SocialNetworkNameSdo.xing);
            var isYammerDone = IsShareIsDone(post, SocialNetworkNameSdo.yammer);
            var isEltariaDone = IsShareIsDone(post, SocialNetworkNameSdo.EltariaBlog);
            // Mail status is read under the EltariaSearch key, the same network its button was
            // selected from.
            var isMailDone = IsShareIsDone(post, SocialNetworkNameSdo.EltariaSearch);
            var isWhatsAppDone = IsShareIsDone(post, SocialNetworkNameSdo.whatsapp);
            var isCmsDone = IsShareIsDone(post, SocialNetworkNameSdo.cms);
            var isGoogleDone = IsShareIsDone(post, SocialNetworkNameSdo.google);
            var isTeamsDone = IsShareIsDone(post, SocialNetworkNameSdo.teams);


            // Like status is used only to switch an existing like state ON; it never switches one
            // OFF.
            var isFacebookLikeDone = IsLikeIsDone(post, SocialNetworkNameSdo.facebook);
            var isTweetLikeDone = IsLikeIsDone(post, SocialNetworkNameSdo.twitter);
            var isInstagramLikeDone = IsLikeIsDone(post, SocialNetworkNameSdo.instagram);
            var isVkontkteLikeDone = IsLikeIsDone(post, SocialNetworkNameSdo.vkontakte);
            var isViadeoLikeDone = IsLikeIsDone(post, SocialNetworkNameSdo.viadeo);
            var isXingLikeDone = IsLikeIsDone(post, SocialNetworkNameSdo.xing);
            var isYammerLikeDone = IsLikeIsDone(post, SocialNetworkNameSdo.yammer);
            var isEltariaLikeDone = IsLikeIsDone(post, SocialNetworkNameSdo.EltariaBlog);


            // share setting overides connection setting
            if (!ApplicationSettingsManager.SocialNetworksSettings.IsInAppFacebookShareEnabled)
            {
                // In-app settings override connections. A disabled network loses its state objects
                // here, but the Is*Enabled flags set above keep their values. Because this pass
                // runs before the states region, the nulled actions never get a State assigned.
                shareStates.FacebookShareState = shareStates.FacebookLikeState = null;
            }

            if (!ApplicationSettingsManager.SocialNetworksSettings.IsInAppTwitterShareEnabled)
            {
                shareStates.TwitterShareState = shareStates.TwitterLikeState = null;
            }

            if (!ApplicationSettingsManager.SocialNetworksSettings.IsInAppInstagramShareEnabled)
            {
                // Only the Instagram like state is cleared; the share state stays and still gets
                // ON or OFF below.
                shareStates.InstagramLikeState = null;
            }

            if (!ApplicationSettingsManager.SocialNetworksSettings.IsInAppLinkedInShareEnabled)
            {
                shareStates.LinkedInShareState = null;
            }

            if (!ApplicationSettingsManager.SocialNetworksSettings.IsInAppVkontakteShareEnabled)
            {
                shareStates.VkontakteShareState = shareStates.VkontakteLikeState = null;
            }

            if (!ApplicationSettingsManager.SocialNetworksSettings.IsInAppXingShareEnabled)
            {
                shareStates.XingShareState = shareStates.XingLikeState = null;
            }

            if (!ApplicationSettingsManager.SocialNetworksSettings.IsInAppYammerShareEnabled)
            {
                // Yammer share and Yammer like are governed by two separate settings.
                shareStates.YammerShareState = null;
            }

            if (!ApplicationSettingsManager.SocialNetworksSettings.IsInAppYammerLikeEnabled)
            {
                shareStates.YammerLikeState = null;
            }

            // Only the WhatsApp state is cleared; IsWhatsAppShareEnabled, set earlier from the
            // post's entries, keeps its value.
            if (!ApplicationSettingsManager.SocialNetworksSettings.IsInAppWhatsAppShareEnabled)
            {
                shareStates.WhatsAppShareState = null;
            }

            if (!ApplicationSettingsManager.SocialNetworksSettings.IsInAppGoogleShareEnabled)
            {
                shareStates.GoogleShareState = null;
            }

            if (!ApplicationSettingsManager.SocialNetworksSettings.IsInAppTeamsShareEnabled)
            {
                shareStates.TeamsShareState = null;
            }

            #region states

            // Share states follow a fixed precedence: scheduled beats done, and done beats not
            // done. Example: facebook has a non-null value in WallIsScheduledOn and true in
            // WallIsSharedOn, which gives SCHEDULED. State is written onto the action object found
            // in the list itself, not onto a copy.
            if (shareStates.FacebookShareState != null)
            {
                if (isFacebookScheduled)
                    shareStates.FacebookShareState.State = SocialButtonStateSdo.SCHEDULED;
                else if (isFacebookDone)
                    shareStates.FacebookShareState.State = SocialButtonStateSdo.ON;
                else if (!isFacebookDone)
                    shareStates.FacebookShareState.State = SocialButtonStateSdo.OFF;
            }

            // Like states are only raised to ON; when no like is recorded, the state keeps
            // whatever value the action arrived with.
            if (shareStates.FacebookLikeState != null && isFacebookLikeDone)
                shareStates.FacebookLikeState.State = SocialButtonStateSdo.ON;

            // Ends in OFF when the tweet is neither scheduled nor shared.
            if (shareStates.TwitterShareState != null)
            {
                if (isTweetScheduled)
                    shareStates.TwitterShareState.State = SocialButtonStateSdo.SCHEDULED;

                else if (isTweetDone)
                    shareStates.TwitterShareState.State = SocialButtonStateSdo.ON;
                else if (!isTweetScheduled && !isTweetDone)
                    shareStates.TwitterShareState.State = SocialButtonStateSdo.OFF;
            }

            if (shareStates.TwitterLikeState != null && isTweetLikeDone)
                shareStates.TwitterLikeState.State = SocialButtonStateSdo.ON;

            if (shareStates.LinkedInShareState != null)
            {
                if (isLinkedInScheduled)
                    shareStates.LinkedInShareState.State = SocialButtonStateSdo.SCHEDULED;
                else if (isLinkedInDone)
                    shareStates.LinkedInShareState.State = SocialButtonStateSdo.ON;
                else if (!isLinkedInScheduled && !isLinkedInDone)
                    shareStates.LinkedInShareState.State = SocialButtonStateSdo.OFF;
            }

            if (shareStates.VkontakteShareState != null)
            {
                if (isVkontkteScheduled)
                    shareStates.VkontakteShareState.State = SocialButtonStateSdo.SCHEDULED;
                else if (isVkontkteDone)
                    shareStates.VkontakteShareState.State = SocialButtonStateSdo.ON;
                else if (!isVkontkteScheduled && !isVkontkteDone)
                    shareStates.VkontakteShareState.State = SocialButtonStateSdo.OFF;
            }

            if (shareStates.VkontakteLikeState != null && isVkontkteLikeDone)
                shareStates.VkontakteLikeState.State = SocialButtonStateSdo.ON;

            // Instagram, and below it Mail and WhatsApp, have no SCHEDULED case: ON when shared,
            // otherwise OFF.
            if (shareStates.InstagramShareState != null)
                shareStates.InstagramShareState.State = isInstagramDone ? SocialButtonStateSdo.ON : SocialButtonStateSdo.OFF;

            if (shareStates.InstagramLikeState != null && isInstagramLikeDone)
                shareStates.InstagramLikeState.State = SocialButtonStateSdo.ON;

            if (shareStates.XingShareState != null)
            {
                if (isXingScheduled)
                    shareStates.XingShareState.State = SocialButtonStateSdo.SCHEDULED;
                else if (isXingDone)
                    shareStates.XingShareState.State = SocialButtonStateSdo.ON;
                else if (!isXingScheduled && !isXingDone)
                    shareStates.XingShareState.State = SocialButtonStateSdo.OFF;
            }

            if (shareStates.XingLikeState != null && isXingLikeDone)
                shareStates.XingLikeState.State = SocialButtonStateSdo.ON;

            if (shareStates.YammerShareState != null)
            {
                if (isYammerScheduled)
                    shareStates.YammerShareState.State = SocialButtonStateSdo.SCHEDULED;
                else if (isYammerDone)
                    shareStates.YammerShareState.State = SocialButtonStateSdo.ON;
                else if (!isYammerScheduled && !isYammerDone)
                    shareStates.YammerShareState.State = SocialButtonStateSdo.OFF;
            }

            if (shareStates.YammerLikeState != null && isYammerLikeDone)
                shareStates.YammerLikeState.State = SocialButtonStateSdo.ON;

            if (shareStates.GoogleShareState != null)
            {
                if (isGoogleScheduled)
                    shareStates.GoogleShareState.State = SocialButtonStateSdo.SCHEDULED;
                else if (isGoogleDone)
                    shareStates.GoogleShareState.State = SocialButtonStateSdo.ON;
                else if (!isGoogleScheduled && !isGoogleDone)
                    shareStates.GoogleShareState.State = SocialButtonStateSdo.OFF;
            }

            // The EltariaBlog share uses the same three-way precedence as the external networks.
            if (shareStates.EltariaShareState != null)
            {
                if (isEltariaScheduled)
                    shareStates.EltariaShareState.State = SocialButtonStateSdo.SCHEDULED;
                else if (isEltariaDone)
                    shareStates.EltariaShareState.State = SocialButtonStateSdo.ON;
                else if (!isEltariaScheduled && !isEltariaDone)
                    shareStates.EltariaShareState.State = SocialButtonStateSdo.OFF;
            }

            if (shareStates.EltariaLikeState != null && isEltariaLikeDone)
                shareStates.EltariaLikeState.State = SocialButtonStateSdo.ON;

            if (shareStates.MailShareState != null)
                shareStates.MailShareState.State = isMailDone ? SocialButtonStateSdo.ON : SocialButtonStateSdo.OFF;
            if (shareStates.WhatsAppShareState != null)
                shareStates.WhatsAppShareState.State = isWhatsAppDone ? SocialButtonStateSdo.ON : SocialButtonStateSdo.OFF;

            // Cms and Teams also take scheduling into account, unlike Mail and WhatsApp just
            // above.
            if (shareStates.CmsShareState != null)
            {
                if (isCmsScheduled)
                    shareStates.CmsShareState.State = SocialButtonStateSdo.SCHEDULED;
                else if (isCmsDone)
                    shareStates.CmsShareState.State = SocialButtonStateSdo.ON;
                else if (!isCmsScheduled && !isCmsDone)
                    shareStates.CmsShareState.State = SocialButtonStateSdo.OFF;
            }

            if (shareStates.TeamsShareState != null)
            {
                if (isTeamsScheduled)
                    shareStates.TeamsShareState.State = SocialButtonStateSdo.SCHEDULED;
                else if (isTeamsDone)
                    shareStates.TeamsShareState.State = SocialButtonStateSdo.ON;
                else if (!isTeamsScheduled && !isTeamsDone)
                    shareStates.TeamsShareState.State = SocialButtonStateSdo.OFF;
            }

            #endregion
            // Viadeo share and like states, the reaction lists and the LinkedIn comment are
            // returned without any State set by this method.
            return shareStates;
        }

        /// <summary>
        /// Reads the post's shared-on map by the enum name as written, not lowercased as in
        /// GetEndorsementSetting, so facebook looks up "facebook". A missing key yields a default
        /// pair whose Value is false, and any exception, such as FirstOrDefault throwing on a null
        /// map, is caught and returns false.
        /// </summary>
        private static bool IsShareIsDone(EltariaPostSdo post, SocialNetworkNameSdo snt)
        {
            try
            {
                var wallIsSharedOn = post.WallIsSharedOn.FirstOrDefault(sn => sn.Key == snt.ToString());
                return wallIsSharedOn.Value;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same lookup on the liked-on map: a missing key or any exception counts as not liked.
        /// </summary>
        private static bool IsLikeIsDone(EltariaPostSdo post, SocialNetworkNameSdo snt)
        {
            try
            {
                var wallIsLikedOn = post.WallIsLikedOn.FirstOrDefault(sn => sn.Key == snt.ToString());
                return wallIsLikedOn.Value;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Scheduled means a non-null value is stored under the network's key; the value itself is
        /// not examined. A missing key gives a null Value, and so false.
        /// </summary>
        private static bool IsScheduled(EltariaPostSdo post, SocialNetworkNameSdo snt)
        {
            try
            {
                var scheduled = post.WallIsScheduledOn.FirstOrDefault(sn => sn.Key == snt.ToString());
                return scheduled.Value != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Decides whether the post's media can be shared to Instagram, and returns false whenever
        /// the UseInstagramShare setting is off. It expects a non-null post, which
        /// FormatShareButtons has already checked before calling it.
        /// </summary>
        private bool CanShareOnInstagram(EltariaPostSdo post)
        {
            if (ApplicationSettingsManager.SocialNetworksSettings.UseInstagramShare)
            {
                // A main video decides on its own: its flag is returned, and the media list and
                // image are never looked at.
                if (post.MainVideo != null)
                {
                    if (post.MainVideo.CanBeSharedToInstagramFromMobile)
                        return true;

                    return false;
                }
                else if (post.MediaList.Safe().Any())
                {
                    // Only the first media item is checked. A gallery video there blocks the
                    // share; any other first item allows it, even when later items are videos.
                    if (post.MediaList.FirstOrDefault() is Eltaria.DataObject.Media.MediaAccess.MediaGalleryVideoItemSdo)
                    {
                        return false;
                    }
                    return true;
                }
                else
                    return post.GetImageUrl().IsNotNullOrWhiteSpace();
            }

            // Reached only when the Instagram share setting is off.
            return false;
        }
    }
}
