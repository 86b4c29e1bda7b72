/*
 * Extension methods on post objects that drive the share flow and turn posts, search results and
 * upload messages into labels and list view models. ShowShareViewModel is the entry point for
 * sharing. It first tries the created-content path in ShowShareCreatedContentViewModel, and only
 * when that returns false does it fetch share details itself. It then routes to the CMS path in
 * ProcessCmsShare, or to ShareViewerService with a network-specific condition. Progress goes out
 * as ShareLoadingMessage and ReportUgcShareLinkRetrieveMessage on the shared messenger singleton,
 * and every screen is opened through the NavigationService singleton. The remaining methods
 * classify posts and build flat or day-grouped view model collections.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MvvmCross.ViewModels;

using Newtonsoft.Json;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Common.Social;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Post;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;

using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.CreatedContent;
using Eltaria.DataObject.Post.CreatedContent.Template;
using Eltaria.DataObject.Post.CreatedContent.Template.Mobile;
using Eltaria.DataObject.Post.Guidelines;
using Eltaria.DataObject.Post.MyContent;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.Ugc;
using Eltaria.DataObject.ShareCMS;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.UserPublishing.List;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;

using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Comments.Requests;
using Eltaria.Mobile.Common.Models.Social.Facebook.Reactions;
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Builder.ListItems.MyContentItemBuilders.SubTypes;
using Eltaria.Mobile.Core.Extensions.SubExtensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Share;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.Services.User;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Share.CMS;
using Eltaria.Mobile.Core.ViewModels.Share.CreatedContent;
using Eltaria.Mobile.Core.ViewModels.Share.GeneralCase;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.UserPublishing;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Utils.Extensions;
using Eltaria.Search.Models;

namespace Eltaria.Mobile.Core.Extensions
{
    /// <summary>
    /// Class EltariaPostSdoExtensions.
    /// </summary>
    public static class EltariaPostSdoExtensions
    {
        /// <summary>
        /// Gets the created by label.
        /// </summary>
        /// <param name="post">The post.</param>
        /// <returns>System.String.</returns>
        public static string GetCreatedByLabel(this EltariaPostSdo post)
        {
            // Only the Competition, PostContentSource, SourceSubmitted, Wp and SourceHost types
            // set this prefix; every other type returns early with the relative time alone. For
            // example, a Competition post gives "<submitted-by label> <author>, <time ago>", while
            // a Facebook post gives only "<time ago>".
            string value;

            switch (post.PostSocType)
            {
                case PostSocTypeSdo.Facebook:
                case PostSocTypeSdo.poll:
                    // Facebook and poll posts get the same result as the default branch, so they
                    // carry no author prefix.
                    return post.CreateAt.TimeAgoLocal();

                case PostSocTypeSdo.Competition:
                case PostSocTypeSdo.PostContentSource:
                    value = PostStrings.TxtUscSubmittedByLabel;
                    break;

                case PostSocTypeSdo.SourceSubmitted:
                case PostSocTypeSdo.Wp:
                case PostSocTypeSdo.SourceHost:
                    value = PostStrings.TxtUscPublishedByLabel;
                    break;

                default:
                    return post.CreateAt.TimeAgoLocal();
            }

            // The author is taken from PostSocAuthor as is, so an empty author still leaves the
            // space and comma around it.
            return $"{value} {post.PostSocAuthor}, {post.CreateAt.TimeAgoLocal()}";
        }

        /// <summary>
        /// Entry point of the share flow for one post and network. The created-content path gets
        /// the first chance and ends the flow when it returns true. Otherwise share details are
        /// fetched here, and the post goes to the CMS screens or to ShareViewerService. The channel
        /// id and source view model type are passed through unchanged to whichever screen opens.
        /// </summary>
        public static async Task ShowShareViewModel(this EltariaPostSdo post, SocialNetworkNameSdo targetNetwork, Type viewModelFromType, CancellationToken ct, Guid? channelId)
        {
            EltariaMvxMessenger.Instance.Publish(new ShareLoadingMessage(post, post.Id, true));
            // The post is serialized once up front, because the description chooser and
            // ShareViewerService take it as a JSON string rather than as the object.
            var serializedPost = JsonConvert.SerializeObject(post);

            // Create content share flow
            if (await ShowShareCreatedContentViewModel(post, targetNetwork, serializedPost, viewModelFromType, channelId, ct) == true)
            {
                // When the created-content path handled the share, only the link-retrieve message
                // is reset here. The loading-off message is published inside that path after its
                // own details call.
                EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(post, false));
                return;
            }

            // Standard or CMS share flow
            var postShareDetails =
                await PostService.Instance.GetShareDetails(
                    new PostShareDetailRequestPcl
                    {
                        PotId = post.Id,
                        TargetNetwork = targetNetwork
                    }, ct);

            // Both messages are published before the null check below, so the UI leaves its
            // loading state even when no share data comes back.
            EltariaMvxMessenger.Instance.Publish(new ShareLoadingMessage(post, post.Id, false));
            EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(post, false));

            // A missing response or missing ShareData ends the share silently, with no screen
            // opened.
            if (postShareDetails == null || postShareDetails.ShareData == null)
                return;

            // CMS only
            if (targetNetwork == SocialNetworkNameSdo.cms)
            {
                // ProcessCmsShare is async void and is not awaited. This method returns as soon as
                // ProcessCmsShare reaches its first pending await, and the CMS consent and picker
                // screens carry on by themselves. The false argument means the tile data is not
                // overwritten from a created-content preview.
                ProcessCmsShare(post, postShareDetails, viewModelFromType, false);
                return;
            }

            // Specific network share flow
            var condition = ShareViewerService.ShareCondition.GeneralCase;

            // The as cast yields null when ShareData is not a MobileShareDetailSdo, and that null
            // is passed on to HandleShare as is.
            var data = postShareDetails.ShareData as MobileShareDetailSdo;

            // Only Twitter, Facebook and Teams get their own condition. Every other network,
            // LinkedIn for instance, uses GeneralCase.
            switch (targetNetwork)
            {
                case SocialNetworkNameSdo.twitter:
                    condition = ShareViewerService.ShareCondition.Twitter;
                    break;

                case SocialNetworkNameSdo.facebook:
                    condition = ShareViewerService.ShareCondition.Facebook;
                    break;

                case SocialNetworkNameSdo.teams:
                    condition = ShareViewerService.ShareCondition.Teams;
                    break;
                default:
                    condition = ShareViewerService.ShareCondition.GeneralCase;
                    break;
            }

            await ShareViewerService.Instance.HandleShare(condition, post, targetNetwork, data, serializedPost, viewModelFromType, channelId);
        }

        /// <summary>
        /// Returns true when this path took charge of the share, including when it ended the share
        /// on purpose. Returns false to let ShowShareViewModel fall through to the standard flow.
        /// Any exception is logged and turned into false, so a failure here still leads to the
        /// standard flow.
        /// </summary>
        private static async Task<bool> ShowShareCreatedContentViewModel(EltariaPostSdo post, SocialNetworkNameSdo targetNetwork, string serializedPost, Type viewModelFromType, Guid? channelId, CancellationToken ct)
        {
            try
            {
                // Posts without created-content descriptions, and every Teams share, always skip
                // this path.
                if (post == null || !post.CreatedContentDescriptions.Any() || targetNetwork == SocialNetworkNameSdo.teams)
                    return false;

                // The schedule entry is matched on its key against the network enum name, ignoring
                // case. When nothing matches, the default pair has a null Value, which the checks
                // below test. A second match makes SingleOrDefault throw, and the catch below
                // turns that into false.
                var scheduledInfos = post.WallIsScheduledOn.SingleOrDefault(s => s.Key.ToLowerInvariant() == targetNetwork.ToString().ToLowerInvariant());

                EltariaMvxMessenger.Instance.Publish(new ShareLoadingMessage(post, post.Id, true));

                var postShareDetails =
                    await PostService.Instance.GetShareDetails(
                        new PostShareDetailRequestPcl
                        {
                            PotId = post.Id,
                            TargetNetwork = targetNetwork
                        }, ct);

                // When the details are missing or not mobile share details, false is returned.
                // ShowShareViewModel then requests the details again and publishes the loading-off
                // message itself.
                if (!(postShareDetails?.ShareData is MobileShareDetailSdo data))
                    return false;

                EltariaMvxMessenger.Instance.Publish(new ShareLoadingMessage(post, post.Id, false));

                // With the company's Twitter plugin enabled, a Twitter share goes straight to
                // TwitterService. This skips scheduling, description choice and media picking.
                if (EltariaApp.Instance.CurrentCompanyParameters.EnableTwitterSharePlugin && targetNetwork == SocialNetworkNameSdo.twitter)
                {
                    await TwitterService.Instance.SendToTwitterAsync(post);
                    return true;
                }

                // A post already scheduled for this non-CMS network opens the customize screen
                // with the scheduled entry. It does so only when that entry holds a content id.
                // Either way the flow ends here with true.
                if (scheduledInfos.Value != null && targetNetwork != SocialNetworkNameSdo.cms)
                {
                    if (scheduledInfos.Value.PostSocContentId != null)
                    {
                        await NavigationService.Instance.Navigate<CustomizeCreatedContentShareViewModel, CustomizeCreatedContentShareViewModel.Navigation>(new CustomizeCreatedContentShareViewModel.Navigation(post, scheduledInfos.Value, data, scheduledInfos.Value.PostSocContentId.Value, targetNetwork, true, viewModelFromType, channelId));
                    }

                    return true;
                }

                // Any() was checked above, so a count other than one means several descriptions,
                // and the user picks one on the chooser screen first.
                if (post.CreatedContentDescriptions.Count() != 1)
                    await NavigationService.Instance.Navigate<ShareCreatedContentChooseDescriptionViewModel, ShareCreatedContentChooseDescriptionViewModel.Navigation>(new ShareCreatedContentChooseDescriptionViewModel.Navigation(serializedPost, targetNetwork, true, viewModelFromType, channelId));
                else
                {
                    if (targetNetwork == SocialNetworkNameSdo.cms)
                    {
                        // For CMS with a single description, the matching schedule's custom image,
                        // if any, becomes the media key. That key makes ProcessCmsShare skip its
                        // own media picker.
                        ShareDetailSchedulingInfosSdo schedulingInfosSdo = null;

                        if (scheduledInfos.Value != null)
                        {
                            // Schedule details are linked to the wall schedule entry by comparing
                            // ScheduledId with the entry's Id.
                            schedulingInfosSdo = postShareDetails.ShareData.Schedules.FirstOrDefault(s => s.ScheduledId == scheduledInfos.Value.Id);
                        }

                        // The preview is passed as null, so ProcessCmsShare builds it from the
                        // first created-content description.
                        ProcessCmsShare(post, postShareDetails, viewModelFromType, true, null, schedulingInfosSdo?.CustomImage);
                    }
                    else
                    {
                        // Single succeeds here because this branch is reached only when there is
                        // exactly one description.
                        var selectedDescriptionId = post.CreatedContentDescriptions.Single().PscId;

                        var availableOptions = postShareDetails.ShareData?.AvailableOptions;
                        List<UploadImageViewModel> selectedMediaList = null;


                        // Facebook shares skip media selection, so selectedMediaList stays null
                        // and the customize screen gets no medias.
                        if (targetNetwork != SocialNetworkNameSdo.facebook)
                        {
                            // The option is found by exact runtime type, so a subclass of
                            // ShareMultipleMediasShareOptionSdo would not be picked up.
                            var shareMultipleMediasShareOptionSdo = availableOptions?.FirstOrDefault(o => o.GetType() == typeof(ShareMultipleMediasShareOptionSdo)) as ShareMultipleMediasShareOptionSdo;

                            // A scheduled entry also skips media picking. In the non-CMS case,
                            // scheduled shares have already returned at the check above.
                            if (shareMultipleMediasShareOptionSdo != null && scheduledInfos.Value == null)
                            {
                                var availableOptionMedias = shareMultipleMediasShareOptionSdo.ShareableMedias;

                                // A single shareable media is selected automatically at original
                                // size, with no picker shown.
                                if (availableOptionMedias.Count == 1)
                                {
                                    selectedMediaList = new List<UploadImageViewModel>();
                                    selectedMediaList.Add(availableOptionMedias.FirstOrDefault()?.ToUploadImageViewModel(Eltaria.DataObject.Media.MediaSize.Original));
                                }
                                else
                                {
                                    // Without a selected display mode no limits can be chosen, so
                                    // false sends the share back to the standard flow in
                                    // ShowShareViewModel.
                                    var mediaDisplayOption = shareMultipleMediasShareOptionSdo.MediasDisplayModes.FirstOrDefault(d => d.Selected);

                                    if (mediaDisplayOption == null)
                                    {
                                        return false;
                                    }

                                    // The display mode's own limits apply only when it targets the
                                    // network being shared to. For example, a mode for Twitter
                                    // with MaxMedias 4 sets the maximum for a Twitter share, while
                                    // a share to another network uses the option's MaxMedias.
                                    var max = mediaDisplayOption.TargetNetworkName == targetNetwork ? mediaDisplayOption.MaxMedias : shareMultipleMediasShareOptionSdo.MaxMedias;
                                    var min = mediaDisplayOption.TargetNetworkName == targetNetwork ? mediaDisplayOption.MinMedias : shareMultipleMediasShareOptionSdo.MinMedias;

                                    var list = availableOptionMedias.ToUploadImageViewModels().ToList();
                                    selectedMediaList = await NavigationService.Instance.Navigate<MultiMediaImagePickerViewModel, MultiMediaImagePickerViewModel.Navigation, List<UploadImageViewModel>>(new MultiMediaImagePickerViewModel.Navigation(list, null, min, max));

                                    // With a minimum of zero, an empty or cancelled pick is not
                                    // treated as an end, and the customize screen opens with that
                                    // empty or null list.
                                    if(min > 0)
                                    {
                                        // A cancelled (null) or empty pick ends the share, as in
                                        // ProcessCmsShare.
                                        if(selectedMediaList == null || !selectedMediaList.Any())
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }

                        // The single description's id stands in for the scheduled content id, and
                        // no schedule entry is passed.
                        await NavigationService.Instance.Navigate<CustomizeCreatedContentShareViewModel, CustomizeCreatedContentShareViewModel.Navigation>(new CustomizeCreatedContentShareViewModel.Navigation(post, null, data, selectedDescriptionId, targetNetwork, true, viewModelFromType, channelId, medias: selectedMediaList));
                    }
                }

                return true;
            }
            catch (Exception exc)
            {
                // The exception is tracked rather than rethrown, which keeps the caller's fallback
                // path running.
                AppLogger.Instance.TrackException(exc);
                return false;
            }
        }

        /// <summary>
        /// Opens the share-to-CMS screen after three steps: resolving which CMS targets can be
        /// used, optionally overwriting the tile with a created-content preview, and settling on
        /// one media. It returns without navigating when the company setting is off, when there is
        /// no CMS, when consent is refused or cancelled, or when the media pick is cancelled. It
        /// mutates postShareDetails.ShareData.TileData in place, and that same object goes to the
        /// screen.
        /// </summary>
        public static async void ProcessCmsShare(EltariaPostSdo post, PostShareDetailResponsePcl postShareDetails,  Type viewModelFromType, bool isCreatedContent, PostSharePreviewViewModel preview = null, string mediaKey = null)
        {
            if (!EltariaApp.Instance.CurrentCompanyParameters.IsShareToCMSEnabled)
                return;

            List<ShareCmsViewModel> cmsList = new();

            if(postShareDetails.ShareData.Cms != null && postShareDetails.ShareData.Cms.Any())
            {
                // When at least one CMS is already consented or needs no consent, the whole CMS
                // list is converted. Entries still awaiting consent are included too, and no
                // consent screen is shown.
                if (postShareDetails.ShareData.Cms.Any(cms => cms.IsConsentDone || !cms.IsConsentRequired))
                {
                    cmsList = postShareDetails.ShareData.Cms.ToViewModels().ToList();
                }
                else
                {
                    // Otherwise every CMS needs consent, so the consent screen opens first. Its
                    // result replaces the CMS list only if at least one entry was consented; a
                    // null result or zero consents ends the share.
                    var cmsConsentResult = await NavigationService.Instance.Navigate<ShareToCMSConsentViewModel, ShareToCMSConsentViewModel.Navigation, ShareToCMSConsentViewModel.ConsentResult>
                        (new ShareToCMSConsentViewModel.Navigation(postShareDetails.ShareData.Cms, postShareDetails.ShareData.CmsTexts));

                    if (cmsConsentResult != null)
                    {
                        if (cmsConsentResult.CmsList.Any(cms => cms.IsConsentDone))
                        {
                            cmsList = cmsConsentResult.CmsList;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }
            else
            {
                return;
            }

            // For created content the tile shows the chosen description instead of the default
            // share data. The explicit preview wins, and without one the first description is
            // used.
            if (isCreatedContent)
            {
                if (preview == null)
                {
                    var description = post.CreatedContentDescriptions.FirstOrDefault();

                    preview = new PostSharePreview(title: description.Title, description: description.Text, imageUrl: description.ImageUrlCrop, PostSocContentId: description.PscId).ToViewModel();
                }

                postShareDetails.ShareData.TileData.Description = preview.Description;
                postShareDetails.ShareData.TileData.Title = preview.Title;
                postShareDetails.ShareData.TileData.Image = preview.ImageUrl;
                postShareDetails.ShareData.TileData.PostSocContentId = preview.PostSocContentId;
            }

            // Media handling depends on the count: with at most one media, the tile image and
            // mediaKey are left as they came in.
            var medias = postShareDetails.ShareData.ShareableMedias;

            //If there are more than one media we propose the user to choose which one he want to share.
            if(medias.Count > 1 && mediaKey == null)
            {
                var medias2Pick = medias.ToUploadImageViewModels().ToList();
                // The picker is limited to exactly one media (minimum 1, maximum 1). Its short id
                // sets the tile image at Tribune size, and its key becomes the media key sent to
                // the CMS screen.
                var selectedMedia = await NavigationService.Instance.Navigate<MultiMediaImagePickerViewModel, MultiMediaImagePickerViewModel.Navigation, List<UploadImageViewModel>>(new MultiMediaImagePickerViewModel.Navigation(medias2Pick, null, 1, 1));

                if(selectedMedia == null || !selectedMedia.Any())
                {
                    return;
                }

                postShareDetails.ShareData.TileData.Image = ImageCdnService.GetMediaUrlFromShortId(selectedMedia.FirstOrDefault().ShortId, Eltaria.DataObject.Media.MediaSize.Tribune);
                mediaKey = selectedMedia.FirstOrDefault().MediaKey;
            }
            else if(medias.Count > 1 && mediaKey != null)
            {
                // With a media key given by the caller, the tile image follows that media. An
                // unknown key keeps the current tile image, but the key is still passed on.
                var selectedMedia = postShareDetails.ShareData.ShareableMedias.FirstOrDefault(m => m.Key == mediaKey);
                if (selectedMedia != null)
                    postShareDetails.ShareData.TileData.Image = ImageCdnService.GetMediaUrlFromShortId(selectedMedia.Short, Eltaria.DataObject.Media.MediaSize.Tribune);
            }

            var data = postShareDetails.ShareData as MobileShareDetailSdo;

            await NavigationService.Instance.Navigate<ShareToCmsViewModel, ShareToCmsViewModel.Navigation>(new ShareToCmsViewModel.Navigation(cmsList, data, postShareDetails.ShareData.TileData, post, postShareDetails.ShareData.Schedules, viewModelFromType, mediaKey));
        }

        /// <summary>
        /// Gets the post link share label.
        /// </summary>
        /// <param name="post">The post.</param>
        /// <param name="socialNetwork">The social network.</param>
        /// <param name="companySetting">The company setting.</param>
        /// <returns>System.String.</returns>
        public static string GetPostLinkShareLabel(this EltariaPostSdo post, SocialNetworkNameSdo socialNetwork, CompanySetting companySetting)
        {
            // Posts without created content get the generic or Twitter link label, depending only
            // on the network.
            if (!post.CreatedContentDescriptions.Any())
            {
                if (socialNetwork != SocialNetworkNameSdo.twitter)
                {
                    return PostStrings.PostLinkShareLabel;
                }

                return PostStrings.PostLinkShareTwitterLabel;
            }

            // For created content, an enabled link edit takes priority over the network, so even
            // Twitter gets the created-content label.
            if (post.IsPostLinkEditEnabled(companySetting))
                return PostStrings.PostLinkCreatedContentLabel;

            if (socialNetwork != SocialNetworkNameSdo.twitter)
            {
                return PostStrings.PostLinkShareLabel;
            }

            return PostStrings.PostLinkShareTwitterLabel;
        }

        /// <summary>
        /// Gets the scheduled comment or default.
        /// </summary>
        /// <param name="scheduleInfos">The schedule infos.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>System.String.</returns>
        public static string GetScheduledCommentOrDefault(
            this ShareDetailSchedulingInfosSdo scheduleInfos,
            string defaultValue)
        {
            // The null-conditional makes the left side null when scheduleInfos is null, and only
            // that case falls back to defaultValue. Otherwise the result comes from ValueOrEmpty
            // applied to the scheduling comment.
            return scheduleInfos?.SchedulingComment.ValueOrEmpty() ?? defaultValue;
        }


        /// <summary>
        /// Converts a EltariaPostSdo list in a grouped by date AdminContentItemGroupViewModel observable collection
        /// </summary>
        /// <param name="posts">The posts.</param>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <returns>System.Collections.Generic.List&lt;Eltaria.Mobile.Core.ViewModels.Admin.AdminContent.AdminContentItemGroupViewModel&gt;.</returns>
        public static IEnumerable<AdminContentItemGroupViewModel> ToModerationPostGroupViewModels(
            this IEnumerable<EltariaPostSdo> posts, AdminContentViewModel parentViewModel)
        {
            // The time is converted to local before the date is truncated, so posts group by the
            // local calendar day. Days come newest first, and items within a day are sorted by
            // Date descending.
            return new ObservableCollection<AdminContentItemGroupViewModel>(
                        posts.Safe().Select(p => p.ToModerationPostViewModel(parentViewModel)).ToList()
                            .GroupBy(vm => vm.Post.CreateAt.ToLocalTime().Date)
                                .OrderByDescending(g => g.Key)
                                .Select(g => new AdminContentItemGroupViewModel(g.Key,
                                                                            g.ToList().OrderByDescending(p => p.Date),
                                                                            parentViewModel))
            ).ToList();

        }

        /// <summary>
        /// Converts a EltariaPostSdo list in a flat list AdminContentPostViewModel list
        /// </summary>
        /// <param name="posts">The posts.</param>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <returns>System.Collections.Generic.IEnumerable&lt;Eltaria.Mobile.Core.ViewModels.Admin.AdminContent.AdminContentPostViewModel&gt;.</returns>
        public static IEnumerable<AdminContentPostViewModel> ToModerationPostViewModels(
            this IEnumerable<EltariaPostSdo> posts, AdminContentViewModel parentViewModel)
        {
            // Select is deferred, so each enumeration of the returned sequence builds new
            // AdminContentPostViewModel instances.
            return posts.Safe().Select(p => p.ToModerationPostViewModel(parentViewModel));

        }

        /// <summary>
        /// Converts a EltariaPostSdo to a AdminContentPostViewModel that is set as a ListViewModel of AdminContentViewModel
        /// </summary>
        /// <param name="post">The post.</param>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <returns>Eltaria.Mobile.Core.ViewModels.Admin.AdminContent.AdminContentPostViewModel.</returns>
        public static AdminContentPostViewModel ToModerationPostViewModel(
            this EltariaPostSdo post, AdminContentViewModel parentViewModel)
        {
            return new AdminContentPostViewModel(post, parentViewModel);

        }

        /// <summary>
        /// Converts a UserPublishingItemSdo list in a ObservableCollection of UserPublishedFacebookPostViewModel
        /// </summary>
        /// <param name="posts">The posts.</param>
        public static ObservableCollection<UserPublishedFacebookPostViewModel> ToUserPublishedFacebookPostViewModels(
            this ICollection<UserPublishingItemSdo> posts)
        {
            // The list is materialized before wrapping, so later changes to the source collection
            // do not reach the observable collection.
            return new ObservableCollection<UserPublishedFacebookPostViewModel>(
                posts.Safe().Select(p => p.ToUserPublishedFacebookPostViewModel()).ToList()
            );
        }

        /// <summary>
        /// Converts a UserPublishingItemSdo to a UserPublishedFacebookPostViewModel
        /// </summary>
        /// <param name="post">The post.</param>
        /// <returns>Eltaria.Mobile.Core.ViewModels.SubViewModels.UserPublishing.UserPublishedFacebookPostViewModel.</returns>
        public static UserPublishedFacebookPostViewModel ToUserPublishedFacebookPostViewModel(
            this UserPublishingItemSdo post)
        {
            return new UserPublishedFacebookPostViewModel(post);
        }

        /// <summary>
        /// Converts a EltariaPostSdo list in a flat list PostMoblockViewModel list
        /// </summary>
        /// <param name="posts">The posts.</param>
        /// <param name="viewModelFromType">Type of the view model from.</param>
        /// <returns>MvxObservableCollection&lt;PostMoblockViewModel&gt;.</returns>
        public static MvxObservableCollection<PostMoblockViewModel> ToPostMoblockViewModels(
            this IEnumerable<EltariaPostSdo> posts, Guid? channelId, Type viewModelFromType)
        {
            // Safe() is applied before Select; the channel id and source type are given to every
            // item, so all moblocks in one list share them.
            return new MvxObservableCollection<PostMoblockViewModel>(
                        posts.Safe().Select(p => p.ToPostMoblockViewModel(channelId, viewModelFromType)).ToList()
            ) ?? new MvxObservableCollection<PostMoblockViewModel>();
        }

        /// <summary>
        /// Builds one ExternalResultMoblockViewModel per search result, in source order, through
        /// ToExternalMoblockViewModel.
        /// </summary>
        public static MvxObservableCollection<ExternalResultMoblockViewModel> ToExternalMoblockViewModels(
            this IEnumerable<Eltaria.DataObject.ExternalSearch.ExternalSearchResult> results)
        {
            return new MvxObservableCollection<ExternalResultMoblockViewModel>(
                        results.Safe().Select(p => p.ToExternalMoblockViewModel()).ToList()
            );
        }

        /// <summary>
        /// Converts a EltariaPostSdo to a PostMoblockViewModel
        /// </summary>
        /// <param name="post">The post.</param>
        /// <param name="viewModelFromType">Type of the view model from.</param>
        /// <returns>Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels.PostMoblockViewModel.</returns>
        public static PostMoblockViewModel ToPostMoblockViewModel(
            this EltariaPostSdo post, Guid? channelId, Type viewModelFromType)
        {
            return new PostMoblockViewModel(post, channelId, viewModelFromType);

        }

        /// <summary>
        /// Converts an ExternalSearchResult to an ExternalResultMoblockViewModel
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels.ExternalResultMoblockViewModel.</returns>
        public static ExternalResultMoblockViewModel ToExternalMoblockViewModel(
            this Eltaria.DataObject.ExternalSearch.ExternalSearchResult result)
        {
            return new ExternalResultMoblockViewModel(result);
        }

        /// <summary>
        /// Transforms MyContentPostSdo collection into ObservableCollection of MyContentItemGroupViewModel grouped by day and sorted desc
        /// </summary>
        /// <param name="posts">The posts.</param>
        /// <returns>ObservableCollection&lt;Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.MyContentItemGroupViewModel&gt;.</returns>
        public static SectionedObservableCollection<MyContentItemGroupViewModel> ToMyContentItemViewModels(
            this ICollection<MyContentPostSdo> posts, MyContentsViewModel parent)
        {
            // Same grouping rule as the moderation list. DisplayDate is converted with
            // ToLocalTime before the date is taken, so the local calendar day decides the section.
            // Sections and items are both newest first.
            return new SectionedObservableCollection<MyContentItemGroupViewModel>(
                        posts.Safe().Select(p => p.ToMyContentItemViewModel(parent)).ToList()
                            .GroupBy(vm => vm.DisplayDate.ToLocalTime().Date)
                                .OrderByDescending(g => g.Key)
                                .Select(g => new MyContentItemGroupViewModel(g.Key,
                                        g.ToList()
                                            .OrderByDescending(p => p.DisplayDate),
                                        parent)
            ).ToList());
        }

        /// <summary>
        /// This is the same grouping for pending upload messages, which always become
        /// EltariaContentItemViewModel items.
        /// </summary>
        public static SectionedObservableCollection<MyContentItemGroupViewModel> ToMyContentItemViewModels
            (
                this ICollection<PublishUgcMessage> messages, MyContentsViewModel parent
            )
        {
            // Uses the same local-day grouping and newest-first ordering as the MyContentPostSdo
            // overload, so pending uploads fall into sections by the same rule.
            return new SectionedObservableCollection<MyContentItemGroupViewModel>(
                        messages.Safe().Select(p => p.ToMyContentItemViewModel(parent)).ToList()
                            .GroupBy(vm => vm.DisplayDate.ToLocalTime().Date)
                                .OrderByDescending(g => g.Key)
                                .Select(g => new MyContentItemGroupViewModel(g.Key,
                                        g.ToList()
                                            .OrderByDescending(p => p.DisplayDate),
                                        parent)
            ).ToList());
        }

        /// <summary>
        /// Transform a MyContentPostSdo object to a MyContentItemViewModel
        /// </summary>
        /// <param name="post">The post.</param>
        /// <returns>Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.MyContentItemViewModel.</returns>
        public static MyContentItemViewModel ToMyContentItemViewModel(this MyContentPostSdo post, MyContentsViewModel parent)
        {
            // Only posts whose type is SocialNetworkPost get the social network item; every other
            // type, unsupported ones included, becomes an EltariaContentItemViewModel.
            if (post.Post.PostSocType == PostSocTypeSdo.SocialNetworkPost)
            {
                return new SocialNetworkContentItemViewModel(post, parent);
            }

            return new EltariaContentItemViewModel(post, parent);
        }

        /// <summary>
        /// A pending upload message has no post type to inspect, so it always maps to the Eltaria
        /// item built from the message.
        /// </summary>
        public static MyContentItemViewModel ToMyContentItemViewModel(
            this PublishUgcMessage message, MyContentsViewModel parent)
        {
            return new EltariaContentItemViewModel(message, parent);
        }

        /// <summary>
        /// Determines whether [is post is supported] [the post to check].
        /// </summary>
        /// <param name="post">The post.</param>
        /// <returns>
        ///   <c>true</c> if [is post is supported] [the specified post]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPostIsSupported(
            this EltariaPostSdo post)
        {
            // A null post is reported as unsupported instead of throwing.
            if (post == null)
                return false;

            switch (post.PostSocType)
            {
                case PostSocTypeSdo.none:
                case PostSocTypeSdo.Facebook:
                case PostSocTypeSdo.Wp:
                case PostSocTypeSdo.Twitter:
                case PostSocTypeSdo.poll:
                case PostSocTypeSdo.video:
                case PostSocTypeSdo.SourceSubmitted:
                case PostSocTypeSdo.PostContentSourcePoll:
                case PostSocTypeSdo.PostContentSource:
                case PostSocTypeSdo.Oembed24:
                case PostSocTypeSdo.Competition:
                case PostSocTypeSdo.SourceHost:
                    return true;
                // Template posts are supported only for the MobileBasic and TemplateBasic
                // subtypes; any other subtype returns false, as does any type not listed.
                case PostSocTypeSdo.CimpleTemplate:
                    return post.PostSocSubType == PostSocSubtypeSdo.MobileBasic ||
                        post.PostSocSubType == PostSocSubtypeSdo.TemplateBasic;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Maps a post to the content type used when creating content. A null post, and any type
        /// without a case below, gives Normal.
        /// </summary>
        public static CreateContentUgcTypeSdo ToCreateContentUgcTypeSdo(this EltariaPostSdo post)
        {
            CreateContentUgcTypeSdo result = CreateContentUgcTypeSdo.Normal;

            if (post == null)
                return result;

            switch (post.PostSocType)
            {
                case PostSocTypeSdo.PostContentSource:
                    {
                        // The external UGC subtype is tested first, so an external post with video
                        // media still maps to Social rather than NormalVideo.
                        if (post.PostSocSubType == PostSocSubtypeSdo.UgcPostExternal)
                        {
                            result = CreateContentUgcTypeSdo.Social;
                        }
                        else if (post.MediaList?.Any(m => m.Type == Eltaria.DataObject.Media.MediaAccess.MediaGalleryItemType.Video) == true)
                        {
                            result = CreateContentUgcTypeSdo.NormalVideo;
                        }

                        break;
                    }
                case PostSocTypeSdo.PostContentSourcePoll:
                    {
                        result = CreateContentUgcTypeSdo.PollForce;

                        break;
                    }
                case PostSocTypeSdo.Competition:
                    {
                        result = CreateContentUgcTypeSdo.Competition;

                        break;
                    }
                case PostSocTypeSdo.video:
                    {
                        result = CreateContentUgcTypeSdo.NormalVideo;

                        break;
                    }
            }

            return result;
        }
    }
}
