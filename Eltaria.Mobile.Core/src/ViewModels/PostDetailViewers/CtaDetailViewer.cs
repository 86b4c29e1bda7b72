/*
 * Handles a tap on a call-to-action post by routing on its sub-type and then its link type. A null
 * post returns null. A post without a sub-type returns at once. UGC posts fetch the user's
 * content-creation options and let UgcHelper present them. Other posts follow CtaInfos.LinkInfos:
 * external links open either the competition leaderboard or a web page, post links fetch and show
 * the linked post, and channel links publish a LoadChannelMessage. Each path that completes for a
 * non-null post returns a result with action None for that post's id.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.Downloads;
using Eltaria.Mobile.Core.Services.Exceptions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Competition;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Channels.Messages;
using MvvmCross.Navigation;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewers;

class CtaDetailViewer : PostDetailViewer
{
    public override async Task<MyContentPostResult> ShowDetail(PostDetailNavigation navigationParameters,
        Action<bool> isBusyNotifier, bool editable, CancellationToken ct, bool fromMyContents = false)
    {
        _ = Common.EltariaApp.Instance.CurrentCompanyParameters?.FeaturesConfigurations
            ?.MobileImageMaxUploadSize;

        var post = navigationParameters.PostMoblock?.Post;

        // The null case covers both a missing post and a post with no sub-type, which is why it
        // checks post again.
        switch (post?.PostSocSubType)
        {
            case null:
                if (post == null)
                {
                    return null;
                }
                else
                {
                    
                    return new MyContentPostResult(post.Id, MyContentPostActionResult.None);
                }
            //UGC with custom button
            case DataObject.Post.PostSocSubtypeSdo.Ugc:
                // The options are fetched with the caller's cancellation token; cancellation or a
                // service error propagates out of ShowDetail.
                var actions = await UserService.Instance.GetCreateContentInfos(ct);
                
                await UgcHelper.ChooseUgcToCreate(actions);
                return new MyContentPostResult(post.Id,MyContentPostActionResult.None);
            //CTA button
            default:
                // The post is non-null here because the null case returned. Link types other than
                // the three handled fall through with no action.
                switch (post.CtaInfos.LinkInfos.LinkType)
                {
                    case DataObject.Post.PostLinkTypeSdo.External:
                        try
                        {
                            // URLs on a eltaria.com host with a /Competition/ path segment open
                            // the in-app leaderboard, with no match id, instead of a web page.
                            var regStr = "https://.*\\.eltaria\\.com\\/.*\\/Competition\\/".Trim();
                            var regexViewsService = new Regex(regStr);

                            if (regexViewsService.IsMatch(post.PostUrl))
                            {
                                await ((IMvxNavigationService)NavigationService.Instance).
                                    Navigate<CompetitionLeaderboardViewModel, CompetitionLeaderboardViewModel.Navigation>(
                                        new CompetitionLeaderboardViewModel.Navigation(false, null));
                            }
                            else
                            {
                                try
                                {
                                    var IsLinkedIn = false;
                                    // A case-sensitive substring test: any URL containing
                                    // "linkedin" is forced into the external browser.
                                    IsLinkedIn = post.PostUrl.Contains("linkedin");

                                    XService.Instance.WebBrowser.ShowWebPage(post.PostUrl,
                                        forceExternalBrowser: IsLinkedIn);
                                }
                                catch (Exception ex)
                                {
                                    // Browser errors are logged here. Errors from the regex or
                                    // leaderboard navigation, including a null PostUrl, reach the
                                    // outer catch, which drops them without logging.
                                    AppLogger.Instance.TrackException(ex);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            //ignore
                        }

                        break;
                    case DataObject.Post.PostLinkTypeSdo.Post:
                        // A missing target id means the CTA does nothing.
                        if (post.CtaInfos.LinkInfos.Id != null)
                        {
                            // Get the post
                            var fullPost =
                                await PostService.Instance.GetByIdAsync(post.CtaInfos.LinkInfos.Id.Value, ct);
                            if (fullPost != null)
                            {
                                // Shows the linked post with an empty category, not editable and
                                // flagged as coming from My Contents. Its result is discarded, and
                                // the CTA post's own result is returned.
                                await PostDetailService.Instance.ShowDetail(
                                    PostDetailNavigation.Create(
                                        new ViewModels.Home.MoblockViewModels.PostMoblockViewModel(fullPost,
                                            null, GetType()), new(fullPost), categoryId: Guid.Empty),
                                    isBusyNotifier, false, ct, true);
                            }
                        }

                        break;
                    case DataObject.Post.PostLinkTypeSdo.Channel:
                        if (post.CtaInfos.LinkInfos.Id != null)
                        {
                            // Get the channel
                            var fullChannel =
                                await ChannelsService.Instance.GetById(post.CtaInfos.LinkInfos.Id.Value);
                            if (fullChannel != null)
                            {
                                // Instead of navigating here, publishes the fetched channel's id,
                                // so opening the channel depends on whoever handles the message.
                                EltariaMvxMessenger.Instance.Publish(new LoadChannelMessage(this, fullChannel.Id));
                            }
                        }

                        break;
                }
                break;
        }
        // Shared exit for the link-type branches. It reports no change to the CTA post.
        return new MyContentPostResult(post.Id,MyContentPostActionResult.None);
    }
}
