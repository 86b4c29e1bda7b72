/*
 * Extension methods on EltariaPostSdo that the mobile layer uses to read display values from a
 * post (titles, text, links, images, type checks) and to update its per-network social-action
 * state in place after likes, shares and schedules. Per-network state lives in dictionaries keyed
 * by the SocialNetworkNameSdo member name from ToString, so every lookup and write converts the
 * enum the same way. SetPostShareMode routes a share outcome to SetScheduled or SetShareDone, and
 * both keep WallIsScheduledOn and HasSocialAction in step. A null schedule value marks a network
 * as not scheduled, which GetScheduledInfosForTargetedNetworkOrDefault and the GetScheduled
 * helpers read back. Most methods return a neutral value for a null post, and the share helpers
 * also count the characters left for LinkedIn and Twitter.
 */
using System;
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Eltaria.DataObject.Company.Enumerations;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post.Questionnaire;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.Media.MediaAccess;
using System.Linq;
using Eltaria.Mobile.Common.Models.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.DataObject.User;
using Eltaria.Mobile.Common.Services;
using System.Text.RegularExpressions;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class EltariaPostSdoExtensions
    {
        #region Public Methods

        public static bool IsImageZoomable(this EltariaPostSdo post)
        {
            // Zoom is offered only for user-created or picture posts that have no external link
            // (Url() is blank) but still resolve to an image through GetImageUrl, so link posts
            // keep their link behaviour instead of opening the image.
            return post != null && post.PostSocType.HasValue && (post.PostSocType == PostSocTypeSdo.usc || post.PostSocType == PostSocTypeSdo.Picture) && post.Url().IsNullOrWhiteSpace() && post.GetImageUrl().IsNotNullOrWhiteSpace();
        }

        public static string PostNetworkName(this EltariaPostSdo post)
        {
            // Prefers the account display name and falls back to the post title when the name is
            // null or whitespace; a null post yields an empty string rather than null.
            return post == null ? "" : post.SocialAccountDisplayName.IsNullOrWhiteSpace() ? post.Title : post.SocialAccountDisplayName;
        }

        public static bool HasCategories(this EltariaPostSdo post)
        {
            return post != null && post.CategoryList.Safe().Any();
        }

        public static bool HasCommentsOrLikes(this EltariaPostSdo post)
        {
            // Either counter being positive is enough, so a post with 0 comments and 1 like
            // returns true.
            return post != null && (post.CommentNumber > 0 || post.LikeNumber > 0);
        }

        public static bool HasCampaign(this EltariaPostSdo post)
        {
            return post != null && post.Campaign != null;
        }

        public static string GetUrl(this EltariaPostSdo post)
        {
            if (post == null)
            {
                return "";
            }
            // Returns SubmittedUrl when it has non-whitespace content, otherwise PostUrl, which
            // may itself be null.
            return string.IsNullOrWhiteSpace(post.SubmittedUrl) ? post.PostUrl : post.SubmittedUrl;
        }

        public static SocialNetworkNameSdo SocialNetwork(this EltariaPostSdo post)
        {
            if (post != null)
            {
                // Parsing ignores case, so "Twitter" and "twitter" both map to the same member;
                // when SocialNetworkType is null or matches no member, TryParse leaves the out
                // value at the enum's zero default and that is returned.
                Enum.TryParse(post.SocialNetworkType, true, out SocialNetworkNameSdo socialNetworkNameSdo);
                return socialNetworkNameSdo;
            }
            // A null post is reported as the eltaria network rather than the parse default.
            return SocialNetworkNameSdo.eltaria;
        }

        public static bool IsLiked(this EltariaPostSdo post, SocialNetworkNameSdo socialNetwork)

        {
            if (post == null)
            {
                return false;
            }
            try
            {
                // FirstOrDefault on key/value pairs yields a default pair whose Value is false, so
                // a network with no entry reads as not liked; a null WallIsLikedOn throws inside
                // the try and also ends as false.
                return post == null ? false : post.WallIsLikedOn.FirstOrDefault((KeyValuePair<string, bool> s) => s.Key == socialNetwork.ToString()).Value;

            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string WallTitle(this EltariaPostSdo post)
        {
            // Posts from twitter, facebook or linkedin show no wall title, because their text
            // carries the content; SocialNetwork() is parsed once per comparison here.
            if (post != null && (post.SocialNetwork() == SocialNetworkNameSdo.twitter || post.SocialNetwork() == SocialNetworkNameSdo.facebook || post.SocialNetwork() == SocialNetworkNameSdo.linkedin))
            {
                return string.Empty;
            }
            // Other networks get the trimmed title, and a null post or null title gives null, not
            // an empty string.
            return post?.Title?.Trim();
        }

        public static string WallText(this EltariaPostSdo post)
        {
            // The checks run in this order, so a SenderScore_Channel or usc post returns its raw
            // Text or Description before the twitter rule or the 320-character truncation is
            // reached.
            if (post != null && post.PostSocType == PostSocTypeSdo.SenderScore_Channel)
            {
                return post.Text;
            }

            if (post != null && post.PostSocType == PostSocTypeSdo.usc)
            {
                return post.Description;
            }

            if (post != null && post.SocialNetwork() == SocialNetworkNameSdo.twitter)
            {
                // Twitter posts carry their tweet in Title, so that is shown as the wall text
                // instead of Text.
                return post.Title?.Trim();
            }

            // Fallback path: Text goes through ValueOrEmpty, DecodeHtml and then TruncateText with
            // a limit of 320; for a null post the null-conditional makes the whole chain null.
            return post?.Text.ValueOrEmpty().DecodeHtml().TruncateText(320);
        }

        public static void SetCommentAdded(this EltariaPostSdo post, bool isAdded)
        {
            if (post != null)
            {
                if (isAdded)
                {
                    post.CommentNumber += 1;
                    return;
                }
                // Removing a comment is clamped at zero: a count of 0 goes to -1 and is
                // immediately reset to 0, so a stale removal never shows a negative count.
                post.CommentNumber -= 1;
                if (post.CommentNumber < 0)
                {
                    post.CommentNumber = 0;
                }
            }
        }

        /// <summary>
        /// Updates the schedule entry for one network after a schedule or cancel and keeps
        /// HasSocialAction consistent with every network's schedule and share state; any exception,
        /// such as a null WallIsSharedOn, is logged through AppLogger and leaves the post partly
        /// updated.
        /// </summary>
        public static void SetScheduled(this EltariaPostSdo post, SocialNetworkNameSdo socialNetwork, ScheduleInfoSdo infos, PostShareModePCL shareMode)
        {
            try
            {
                var socialNetworkFromString = socialNetwork.ToString();

                if (post == null || post.WallIsScheduledOn == null && !post.WallIsScheduledOn.ContainsKey(socialNetworkFromString))
                {
                    return;
                }
                var scheduled = post.WallIsScheduledOn.FirstOrDefault((KeyValuePair<string, ScheduleInfoSdo> s) => s.Key == socialNetwork.ToString()).Value;
                // An entry with a null value (never scheduled, cancelled or already shared) is
                // replaced by removing and re-adding the key with the new infos; an existing
                // non-null entry is overwritten through the indexer in the next branch.
                if (scheduled == null && shareMode != PostShareModePCL.SCHEDULE_CANCELED)
                {
                    post.WallIsScheduledOn.Remove(socialNetwork.ToString());
                    post.WallIsScheduledOn.Add(socialNetwork.ToString(), infos);
                    post.HasSocialAction = true;
                }
                else if (shareMode != PostShareModePCL.SCHEDULE_CANCELED)
                {
                    post.WallIsScheduledOn[socialNetwork.ToString()] = infos;
                    post.HasSocialAction = true;
                }
                else
                {
                    // On cancel the key is kept but its value set to null, which
                    // GetScheduledInfosForTargetedNetworkOrDefault later reads as not scheduled.
                    post.WallIsScheduledOn.Remove(socialNetwork.ToString());
                    post.WallIsScheduledOn.Add(socialNetwork.ToString(), null);

                    // HasSocialAction is cleared only when no network is still scheduled and none
                    // is shared; for example, cancelling twitter while linkedin is shared leaves
                    // it true.
                    var isAnyScheduled = post.WallIsScheduledOn.Any(k => k.Value != null);
                    var isAnyShared = post.WallIsSharedOn.Any(k => k.Value);
                    if (!isAnyScheduled && !isAnyShared)
                    {
                        post.HasSocialAction = false;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        public static void SetShareDone(this EltariaPostSdo post, SocialNetworkNameSdo socialNetwork)
        {
            if (post == null)
            {
                return;
            }

            try
            {
                var socialNetworkString = socialNetwork.ToString();

                // Only networks already present in WallIsSharedOn are updated; an unknown network
                // leaves the post untouched.
                if (!post.WallIsSharedOn.ContainsKey(socialNetworkString))
                {
                    return;
                }

                post.WallIsSharedOn[socialNetworkString] = true;
                post.HasSocialAction = true;
                // A completed share supersedes any pending schedule for that network, so its
                // schedule entry is reset to null the same way a cancel does.
                post.WallIsScheduledOn.Remove(socialNetworkString);
                post.WallIsScheduledOn.Add(socialNetworkString, null);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        public static void SetLikeDone(this EltariaPostSdo post, SocialNetworkNameSdo socialNetwork)
        {
            var socialNetworkFromString = socialNetwork.ToString();

            // Toggles rather than sets: calling it twice restores the previous like state, and
            // networks missing from WallIsLikedOn are ignored.
            if (post != null && post.WallIsLikedOn != null && post.WallIsLikedOn.ContainsKey(socialNetworkFromString))
            {
                post.WallIsLikedOn[socialNetworkFromString] = !post.WallIsLikedOn[socialNetworkFromString];
                // Only likes on the Eltaria wall move LikeNumber, for example false to true takes
                // 4 to 5 and back takes it to 4; there is no lower clamp here, unlike
                // SetCommentAdded. Likes on external networks only mark the post as having a
                // social action.
                if (socialNetwork == SocialNetworkNameSdo.PostOnEltariaWall)
                {
                    if (post.WallIsLikedOn[socialNetworkFromString])
                    {
                        post.LikeNumber++;
                    }
                    else
                    {
                        post.LikeNumber--;
                    }
                }
                else
                {
                    post.HasSocialAction = true;
                }
            }
        }

        public static string Url(this EltariaPostSdo post)
        {
            if (post == null)
            {
                return "";
            }
            // SubmittedUrl wins when it has non-whitespace content, otherwise PostUrl; several
            // link and visibility checks below rely on this choice.
            return post.SubmittedUrl.IsNullOrWhiteSpace() ? post.PostUrl : post.SubmittedUrl;
        }

        public static string DetailText(this EltariaPostSdo post)
        {
            if (post == null)
            {
                return "";
            }
            // Precedence is Markdown, then Text when it has non-whitespace content, then
            // Description, which is returned even if empty or null.
            return post.Markdown.IsNullOrWhiteSpace() ? (post.Text.IsNotNullOrWhiteSpace() ? post.Text : post.Description) : post.Markdown;
        }

        public static void SetQuizzFinished(this EltariaPostSdo post)
        {
            if (post?.QuizzInfos == null)
            {
                return;
            }
            ((EltariaPostQuestionnaireSdo)post.QuizzInfos).IsUserFinished = true;
        }

        public static void SetPollFinished(this EltariaPostSdo post)
        {
            if (post?.PollInfos == null)
            {
                return;
            }
            ((EltariaPostQuestionnaireSdo)post.PollInfos).IsUserFinished = true;
        }

        public static void SetFlashPollFinished(this EltariaPostSdo post)
        {
            if (post?.FlashPollInfos == null)
            {
                return;
            }

            // Flash polls expose IsFinished directly, so no cast is needed unlike the quiz and
            // poll variants.
            post.FlashPollInfos.IsFinished = true;
        }
        
        #endregion

        #region Public Methods ... CreateContent related

        public static string GetSocialAccountName(this EltariaPostSdo post)
        {
            if (post == null)
            {
                return "";
            }
            // User-created posts show their author; otherwise created-content posts show Title and
            // the rest the social account display name. CreatedContentDescriptions must not be
            // null here, since Any() is called on it.
            if (post.PostSocType == PostSocTypeSdo.usc)
            {
                return post.PostSocAuthor;
            }
            return post.CreatedContentDescriptions.Any() ? post.Title : post.SocialAccountDisplayName;
        }

        public static bool SocialNetworkPictureShouldBeVisible(this EltariaPostSdo post)
        {
            return post != null && post.PostSocType != PostSocTypeSdo.usc;
        }

        public static bool SocialAccountIsUser(this EltariaPostSdo post)
        {
            return post != null && post.PostSocType == PostSocTypeSdo.usc;
        }

        public static string GetPostLink(this EltariaPostSdo post, UserSdo user, SocialNetworkNameSdo targetNetwork)
        {
            if (post == null || user == null)
            {
                return "";
            }
            // A non-blank CreatedContentLink on the user overrides the post's own URL.
            if (!user.CreatedContentLink.IsNullOrWhiteSpace())
            {
                return user.CreatedContentLink;
            }
            return post.Url();
        }

        public static string GetScheduledPostLink(this EltariaPostSdo post, UserSdo user, SocialNetworkNameSdo targetNetwork)
        {
            if (post == null || user == null)
            {
                return "";
            }
            ScheduleInfoSdo scheduledInfosForTargetedNetwork = post.GetScheduledInfosForTargetedNetworkOrDefault(targetNetwork);
            // When a schedule exists for the network its edited link is returned even if blank;
            // only when nothing is scheduled does it fall back to GetPostLink.
            return (scheduledInfosForTargetedNetwork != null) ? scheduledInfosForTargetedNetwork.CreatedContentEditedLink : post.GetPostLink(user, targetNetwork);
        }

        public static string GetScheduledCommentOrDefaultCreatedContent(this EltariaPostSdo post, CreatedContentDescriptionSdo description, SocialNetworkNameSdo targetNetwork)
        {
            if (post == null || description == null)
            {
                return "";
            }
            // The null-conditional skips the whole chain when no schedule info exists, leaving
            // null so the description prefill is used; with schedule info present, the Comment
            // value reaches the result through ValueOrEmpty.
            return GetScheduledInfosForTargetedNetworkOrDefault(post, targetNetwork)?.Comment.ValueOrEmpty()
                   ?? description.GetPrefill(targetNetwork);
        }

        public static bool GetScheduledEndorsementValueOrDefault(this EltariaPostSdo post, EndorsementSetting settings, SocialNetworkNameSdo targetNetwork)
        {
            bool result;
            if (post == null || settings == null)
            {
                result = false;
            }
            else
            {
                ScheduleInfoSdo scheduledInfosForTargetedNetworkOrDefault = post.GetScheduledInfosForTargetedNetworkOrDefault(targetNetwork);
                if (scheduledInfosForTargetedNetworkOrDefault != null)
                {
                    // An existing schedule keeps the endorsement choice made when it was saved,
                    // regardless of the current company setting.
                    result = scheduledInfosForTargetedNetworkOrDefault.IsEndorsementEnabled;
                }
                else
                {
                    // Without a schedule the company setting decides: EnableOut and EnableIn both
                    // turn endorsement on, Disable and any other type turn it off.
                    switch (settings.Type)
                    {
                        case EndorsementTypeSdo.EnableOut:
                            return true;
                        case EndorsementTypeSdo.Disable:
                            return false;
                        case EndorsementTypeSdo.EnableIn:
                            return true;
                        default:
                            result = false;
                            break;
                    }
                }
            }
            return result;
        }
        public static string GetScheduledCreatedContentUrlOrEmpty(this EltariaPostSdo post, SocialNetworkNameSdo targetedNetwork)
        {
            if (post == null)
            {
                return "";
            }
            ScheduleInfoSdo infos = post.GetScheduledInfosForTargetedNetworkOrDefault(targetedNetwork);
            if (infos == null)
            {
                // Returns empty both when nothing is scheduled and when the scheduled link is
                // blank; GetScheduledCreatedContentUrlOrDefault is the variant that falls back to
                // Url().
                return string.Empty;
            }
            if (!infos.CreatedContentEditedLink.IsNullOrWhiteSpace())
            {
                return infos.CreatedContentEditedLink;
            }
            return string.Empty;
        }
        public static ScheduleInfoSdo GetScheduledInfosForTargetedNetworkOrDefault(this EltariaPostSdo post, SocialNetworkNameSdo targetedNetwork)
        {
            if (post == null)
            {
                return null;
            }
            // Keys are compared with the enum member name, so entries must have been written with
            // ToString of the same member; a missing key and a key whose value is null both yield
            // null, meaning not scheduled. WallIsScheduledOn must not be null.
            return (from w in post.WallIsScheduledOn
                where w.Key == targetedNetwork.ToString()
                select w.Value).FirstOrDefault();
        }

        public static bool IsPostLinkLabelVisible(this EltariaPostSdo post, SocialNetworkNameSdo targetNetwork, CompanySetting companySetting, bool isNativeShare)
        {
            if (post == null || companySetting == null)
            {
                return false;
            }
            // For ordinary posts the label shows only for mail, or for twitter when the post did
            // not itself come from twitter.
            if (!post.CreatedContentDescriptions.Any())
            {
                return targetNetwork == SocialNetworkNameSdo.mail || (targetNetwork == SocialNetworkNameSdo.twitter && post.SocialNetwork() != SocialNetworkNameSdo.twitter);
            }
            // For created content, twitter and mail show the label only outside native share;
            // other networks show it when link editing is enabled for the company.
            return targetNetwork == SocialNetworkNameSdo.twitter || targetNetwork == SocialNetworkNameSdo.mail ? !isNativeShare : post.IsPostLinkEditEnabled(companySetting);
        }

        public static bool IsPostLinkVisible(this EltariaPostSdo post, SocialNetworkNameSdo targetNetwork, CompanySetting companySetting)
        {
            if (post == null || companySetting == null)
            {
                return false;
            }
            // For created content on twitter or mail the link shows if the post has a URL or link
            // editing is enabled; other networks depend on editing alone. For ordinary posts &&
            // binds tighter than ||, so the rule is mail, or twitter from a non-twitter post, and
            // in both cases a non-blank Url().
            return post.CreatedContentDescriptions.Any()
                ? (targetNetwork == SocialNetworkNameSdo.twitter || targetNetwork == SocialNetworkNameSdo.mail) ? (post.Url().IsNotNullOrWhiteSpace() || post.IsPostLinkEditEnabled(companySetting)) : post.IsPostLinkEditEnabled(companySetting)
                : (targetNetwork == SocialNetworkNameSdo.mail || targetNetwork == SocialNetworkNameSdo.twitter && post.SocialNetwork() != SocialNetworkNameSdo.twitter) && post.Url().IsNotNullOrWhiteSpace();
        }

        public static bool IsPostLinkEditEnabled(this EltariaPostSdo post, CompanySetting companySetting)
        {
            // Editing is enabled only when the company setting value is exactly the string "1" and
            // the post is created content.
            return post != null && companySetting != null && companySetting?.Value == "1" && post.IsCreatedContent();
        }

        public static bool IsCreatedContent(this EltariaPostSdo post)
        {
            return post != null && post.CreatedContentDescriptions.Any();
        }

        public static string GetCommentPrefillForCreatedContent(this EltariaPostSdo post, SocialNetworkNameSdo targetNetwork)
        {
            if (post == null)
            {
                return "";
            }
            // Only the first created-content description supplies the prefill; with none, the
            // result is an empty string.
            CreatedContentDescriptionSdo createdContentDescription = post.CreatedContentDescriptions.FirstOrDefault();
            return (createdContentDescription != null) ? createdContentDescription.GetPrefill(targetNetwork) : string.Empty;
        }

        public static SharePopinDisplayParamsSdo GetSharePopinDisplayParameters(this EltariaPostSdo post, SocialNetworkNameSdo targetedNetwork)
        {
            if (post == null)
            {
                return null;
            }
            // TryGetValue leaves the out value null when the network has no entry, so callers get
            // null for both a null post and an unknown network. SharePopinDisplayParams must not
            // be null.
            post.SharePopinDisplayParams.TryGetValue(targetedNetwork.ToString(), out SharePopinDisplayParamsSdo result);
            return result;
        }

        public static bool IsPostAsYourOwnDisplayVisible(this EltariaPostSdo post, SharePopinDisplayParamsSdo displayParameters)
        {
            return displayParameters != null && displayParameters.PayoDisplayOn;
        }

        public static bool IsShareQuestionVisible(this EltariaPostSdo post)
        {
            // The share question is hidden only when there is exactly one created-content
            // description; zero or two or more show it.
            return post != null && (!post.CreatedContentDescriptions.Any() || post.CreatedContentDescriptions.Count() != 1);
        }

        public static bool SubmittedUrlIsTwitter(this EltariaPostSdo post)
        {
            // The anchored pattern accepts an http or https scheme, a twitter.com host and a
            // "/status/" path segment with anything around it; a null SubmittedUrl returns false
            // before the regex runs.
            return post != null && post.SubmittedUrl != null && new Regex("^(http|https)://twitter.com/.*/status/.*$").IsMatch(post.SubmittedUrl);
        }

        public static bool HasOriginalUrl(this EltariaPostSdo post)
        {
            return post != null && !string.IsNullOrWhiteSpace(post.Url());
        }

        public static SharePopinDisplayParamsSdo GetDisplayParamsOrDefault(this EltariaPostSdo post, SocialNetworkNameSdo targetedNetwork)
        {
            if (post == null)
            {
                return null;
            }
            post.SharePopinDisplayParams.TryGetValue(targetedNetwork.ToString(), out SharePopinDisplayParamsSdo result);
            return result;
        }

        public static Guid GetScheduledPostSocContentIdOrEmpty(this EltariaPostSdo post, SocialNetworkNameSdo targetedNetwork)
        {
            if (post == null)
            {
                return Guid.Empty;
            }
            ScheduleInfoSdo infos = post.GetScheduledInfosForTargetedNetworkOrDefault(targetedNetwork);
            // Guid.Empty stands for no scheduled content, whether the network has no entry or its
            // entry is null.
            return infos?.PostSocContentId ?? Guid.Empty;
        }

        public static string GetScheduledCreatedContentUrlOrDefault(this EltariaPostSdo post, SocialNetworkNameSdo targetedNetwork)
        {
            if (post == null)
            {
                return "";
            }
            ScheduleInfoSdo infos = post.GetScheduledInfosForTargetedNetworkOrDefault(targetedNetwork);
            // Falls back to the post's own URL when nothing is scheduled or the scheduled edited
            // link is blank.
            if (infos == null || string.IsNullOrWhiteSpace(infos.CreatedContentEditedLink))
            {
                return post.Url();
            }
            return infos.CreatedContentEditedLink;
        }

        public static bool GetScheduledIsPostAsYourOwnValueOrDefault(this EltariaPostSdo post, SocialNetworkNameSdo targetedNetwork)
        {
            if (post == null)
            {
                return false;
            }
            ScheduleInfoSdo infos = post.GetScheduledInfosForTargetedNetworkOrDefault(targetedNetwork);
            SharePopinDisplayParamsSdo displayInfos = post.GetDisplayParamsOrDefault(targetedNetwork);
            // The post-as-your-own default is only offered for a network that is not yet scheduled
            // and whose display parameters have PayoOn; once scheduled the result is false.
            return infos == null && displayInfos != null && displayInfos.PayoOn;
        }

        #endregion

        public static bool IsUsc(this EltariaPostSdo post)
        {
            return post != null && post.PostSocType.HasValue && post.PostSocType == PostSocTypeSdo.usc;
        }

        public static int GetLinkedInRemainingChars(this string message, string endorsement)
        {
            message = message ?? string.Empty;
            // Separator count equals the number of non-empty parts between message and
            // endorsement: both give 2, one gives 1, neither gives 0.
            var numberOfSeparators = message.IsNotNullOrEmpty()
                ? endorsement.IsNotNullOrEmpty()
                    ? 2
                    : 1
                : endorsement.IsNotNullOrEmpty()
                    ? 1
                    : 0;

            // LinkedIn budget is 1170 characters. For example, a 100-character message with a
            // 20-character endorsement leaves 1170 - 20 - 2 - 100 = 1048.
            var remainingChars = 1170 - endorsement.ValueOrEmpty().Length - numberOfSeparators;
            remainingChars -= message.Length;
            return remainingChars;
        }

        /// <summary>
        /// The same count against the comment length the share's details allow instead of 1170.
        /// </summary>
        public static int GetLinkedInRemainingChars(this EltariaPostSdo post, string message, string endorsement, int commentMaxLength)
        {
            // Swaps the fixed 1170 budget for commentMaxLength: with a limit of 700, a
            // 100-character message and a 20-character endorsement, 1048 - 1170 + 700 = 578, the
            // same as 700 - 20 - 2 - 100. The post argument is not read.
            return message.GetLinkedInRemainingChars(endorsement) - 1170 + commentMaxLength;
        }

        public static int GetTwitterRemainingChars(this EltariaPostSdo post, string message, string endorsement, string twitterPrefillUrl)
        {
            if (post == null)
            {
                return 0;
            }
            // Same separator rule as LinkedIn, but below these separators are only charged when a
            // link will be appended.
            var numberOfSeparators = 0;
            if (message.IsNotNullOrEmpty())
            {
                numberOfSeparators = endorsement.IsNotNullOrEmpty() ? 2 : 1;
            }
            else
            {
                numberOfSeparators = endorsement.IsNotNullOrEmpty() ? 1 : 0;
            }

            var mustAppendLink = false;
            var postUrl = string.Empty;

            // Is the post url and the message url different ?
            if (post.Url().IsNullOrWhiteSpace())
            {
                if (twitterPrefillUrl.IsNotNullOrWhiteSpace())
                {
                    postUrl = twitterPrefillUrl;
                }
            }
            else
            {
                postUrl = post.Url();
            }

            if (postUrl.IsNotNullOrWhiteSpace())
            {
                // True when the message does NOT already contain the post link, meaning the link
                // still has to be appended and paid for.
                mustAppendLink = !message.ValueOrEmpty().Contains(postUrl);
            }

            // With no URL at all, user-created and created-content posts still force a link slot,
            // so the count reserves room for a link added later.
            if (postUrl.IsNullOrWhiteSpace())
            {
                if (post.IsUsc())
                {
                    mustAppendLink = true;
                }
                if (post.IsCreatedContent())
                {
                    mustAppendLink = true;
                }
            }

            // Twitter budget is 280, and an appended link costs a fixed 23 characters. For
            // example, a 10-character endorsement with a message and a link to append gives 280 -
            // 10 - 2 - 23 = 245 before the message length is taken off.
            var remainingChars = 280 - endorsement.ValueOrEmpty().Length - (mustAppendLink ? numberOfSeparators : 0);
            remainingChars = mustAppendLink ? remainingChars - 23 : remainingChars;
            // The message is measured through GetTwitterMinifiedMessageLength with the same 23,
            // not by its raw Length; if that returns 50, the example above leaves 195. The result
            // can be negative when the text is over budget.
            remainingChars -= ShareFormattingUtils.GetTwitterMinifiedMessageLength(message.ValueOrEmpty(), 23);
            return remainingChars;
        }

        public static string GetSocialAccountUrl(this EltariaPostSdo post)
        {
            if (post == null)
            {
                return "";
            }
            SocialNetworkNameSdo socialNetworkNameSdo = post.SocialNetwork();
            // Only twitter and facebook get a profile address, built by prefixing that network's
            // base address to SocialAccount; every other network gets an empty string.
            if (socialNetworkNameSdo != SocialNetworkNameSdo.twitter)
            {
                if (socialNetworkNameSdo != SocialNetworkNameSdo.facebook)
                {
                    return string.Empty;
                }
                return "https://facebook.com/" + post.SocialAccount;
            }
            else
            {
                return "https://twitter.com/" + post.SocialAccount;
            }
        }

        public static bool IsIdea(this EltariaPostSdo post)
        {
            return post != null && post.PostSocType.HasValue && post.PostSocType == PostSocTypeSdo.idea;
        }

        public static bool IsCtaEvent(this EltariaPostSdo post)
        {
            // The CTA checks require both the cta type and a matching subtype; a cta post with no
            // subtype matches none of them.
            return post != null && post.PostSocType.HasValue && post.PostSocType == PostSocTypeSdo.cta && (post.PostSocSubType.HasValue && post.PostSocSubType == PostSocSubtypeSdo.cta_event);
        }

        public static bool IsCtaUsc(this EltariaPostSdo post)
        {
            return post != null && post.PostSocType.HasValue && post.PostSocType == PostSocTypeSdo.cta && (post.PostSocSubType.HasValue && post.PostSocSubType == PostSocSubtypeSdo.cta_usc);
        }

        public static bool IsCtaInvitation(this EltariaPostSdo post)
        {
            return post != null && post.PostSocType.HasValue && post.PostSocType == PostSocTypeSdo.cta && (post.PostSocSubType.HasValue && post.PostSocSubType == PostSocSubtypeSdo.cta_invite);
        }

        public static bool IsQuizz(this EltariaPostSdo post)
        {
            return post != null && post.PostSocType.HasValue && post.PostSocType == PostSocTypeSdo.quiz;
        }

        public static bool IsPoll(this EltariaPostSdo post)
        {
            return post != null && post.PostSocType.HasValue && post.PostSocType == PostSocTypeSdo.poll;
        }

        public static bool IsQuickPoll(this EltariaPostSdo post)
        {
            // A quick poll is a poll whose subtype is poll_quick or QuickPollAwareness, so every
            // quick poll also passes IsPoll.
            return post != null && post.PostSocType.HasValue && post.PostSocType == PostSocTypeSdo.poll && (post.PostSocSubType.HasValue && (post.PostSocSubType == PostSocSubtypeSdo.poll_quick || post.PostSocSubType == PostSocSubtypeSdo.QuickPollAwareness));
        }

        public static bool IsMatch(this EltariaPostSdo post)
        {
            return post != null && post.PostSocType.HasValue && post.PostSocType == PostSocTypeSdo.match;
        }

        public static string GetImageUrl(this EltariaPostSdo post, MediaSize size = MediaSize.Original)
        {
            if (post == null)
            {
                return "";
            }
            // CTA posts and posts without media use ContentImageUrl resized through
            // EltariaMediaHelper; other posts use only the first media item's image.
            if (post.MediaList == null || !post.MediaList.Any() || post.PostSocType == PostSocTypeSdo.cta)
            {
                return post.ContentImageUrl.IsNotNullOrWhiteSpace() ? EltariaMediaHelper.GetMediaUrl(post.ContentImageUrl, size) : string.Empty;
            }
            MediaGalleryItemSdo mediaGalleryItemSdo = post.MediaList.FirstOrDefault();
            if (mediaGalleryItemSdo != null && mediaGalleryItemSdo.Image != null && mediaGalleryItemSdo.Image.Url.IsNotNullOrEmpty())
            {
                return EltariaMediaHelper.GetMediaUrl(mediaGalleryItemSdo.Image.Url, size);
            }
            // An empty string means no usable image; IsImageZoomable relies on this.
            return string.Empty;
        }

        public static int GetImageHeight(this EltariaPostSdo post)
        {
            if (post != null && post.MediaList != null && post.MediaList.Any())
            {
                // Height and width come from the first media item only; a missing item, image or
                // dimension yields 0, and ContentImageUrl has no size here.
                int? height = post.MediaList.FirstOrDefault()?.Image?.Height;
                return height.GetValueOrDefault();
            }
            return 0;
        }

        public static int GetImageWidth(this EltariaPostSdo post)
        {
            if (post != null && post.MediaList != null && post.MediaList.Any())
            {
                int? width = post.MediaList.FirstOrDefault()?.Image?.Width;
                return width.GetValueOrDefault();
            }
            return 0;
        }

        public static bool HasNativeVideo(this EltariaPostSdo post)
        {
            // Native and embedded players are checked separately, so a post can report both kinds
            // of video.
            return post != null && post.NativeMediaPlayers.Safe().Any();
        }

        public static bool HasEmbeddedVideo(this EltariaPostSdo post)
        {
            return post != null && post.EmbedMediaPlayers.Safe().Any();
        }

        public static void SetPostShareMode(this EltariaPostSdo post, SocialNetworkNameSdo targetNetwork, ScheduleInfoSdo infos, PostShareModePCL shareMode)
        {
            if (post == null)
            {
                return;
            }
            // Scheduling and cancelling both go through SetScheduled with the matching mode, NOW
            // records a completed share, and any other mode leaves the post unchanged.
            switch (shareMode)
            {
                case PostShareModePCL.SCHEDULE_CANCELED:
                    post.SetScheduled(targetNetwork, infos, PostShareModePCL.SCHEDULE_CANCELED);
                    return;
                case PostShareModePCL.SCHEDULED:
                    post.SetScheduled(targetNetwork, infos, PostShareModePCL.SCHEDULED);
                    return;
                case PostShareModePCL.NOW:
                    post.SetShareDone(targetNetwork);
                    return;
                default:
                    return;
            }
        }
    }
}
