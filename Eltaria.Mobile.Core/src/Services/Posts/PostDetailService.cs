/*
 * Opens the detail of a tapped post, choosing how from its social network and post type. Twitter
 * or X posts whose URL matches can be opened externally when configuration allows it, and Yammer
 * posts whose URL matches always are; both cases track a click and return at once. Every other
 * post is shown by a viewer looked up by its post type in a table built in the constructor, where
 * one generic viewer serves most types. A post whose type is missing or has no entry returns a
 * result with no action and is not shown.
 */
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Models.Bookmarks;
using Eltaria.Mobile.Common.Observer;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Bookmarks;
using Eltaria.Mobile.Core.Services.Channels.Observers;
using Eltaria.Mobile.Core.Services.DI;
using Eltaria.Mobile.Core.Services.Posts.SignalREvents;
using Eltaria.Mobile.Core.Services.Subscriptions;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;

namespace Eltaria.Mobile.Core.Services.Posts
{
    public class PostDetailService : ServiceBase
    {
        /// <summary>
        /// Maps each supported post type to the viewer that shows it; several keys share one
        /// GenericPostDetailViewer instance.
        /// </summary>
        private readonly IDictionary<PostSocTypeSdo, PostDetailViewer> _detailViewers;
        private static readonly object Instancelock = new object();


        private static PostDetailService _instance;

        /// <summary>
        /// Double-checked locking creates one shared instance even if several threads read it at
        /// once.
        /// </summary>
        public static PostDetailService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new PostDetailService();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// The constructor is public, so instances made outside Instance build their own viewer
        /// table. Types not listed here cannot be shown by ShowDetail.
        /// </summary>
        public PostDetailService()
        {
            var genericPostDetailViewer = new GenericPostDetailViewer();

            _detailViewers = new Dictionary<PostSocTypeSdo, PostDetailViewer>
            {
                {
                    PostSocTypeSdo.Post, genericPostDetailViewer
                },
                {
                    PostSocTypeSdo.edito, genericPostDetailViewer
                },
                {
                    PostSocTypeSdo.usc, genericPostDetailViewer
                },
                {
                    PostSocTypeSdo.video, genericPostDetailViewer
                },
                {
                    PostSocTypeSdo.Retweet, genericPostDetailViewer
                },
                {
                    PostSocTypeSdo.quiz, new QuizzDetailViewer()
                },
                {
                    PostSocTypeSdo.poll, new PollDetailViewer()
                },
                {
                    PostSocTypeSdo.Moment, genericPostDetailViewer
                },
                {
                    PostSocTypeSdo.Thread, genericPostDetailViewer
                },
                {
                    PostSocTypeSdo.Page, genericPostDetailViewer
                },
                {
                    PostSocTypeSdo.Document, genericPostDetailViewer
                },
                {
                    PostSocTypeSdo.Safety, genericPostDetailViewer
                },
                {
                    PostSocTypeSdo.Link, genericPostDetailViewer
                },
                {
                    PostSocTypeSdo.cta, new CtaDetailViewer()
                },
                {
                    PostSocTypeSdo.live, new LiveDetailViewer()
                },
                {
                    PostSocTypeSdo.match, new MatchDetailViewer()
                }
            };
        }

        public async Task<MyContentPostResult> ShowDetail(PostDetailNavigation navigationParameters,
            Action<bool> isBusyNotifier,
            bool editable,
            CancellationToken ct,
            bool trackChannel = true,
            bool fromMyContents = false)
        {
            // Missing parameters or a missing post return null despite the non-nullable return
            // type.
            if (navigationParameters?.PostMoblock.Post == null)
            {
                return null!;
            }

            // The network name is matched case-insensitively, and a name that does not parse is
            // treated as none so it reaches the viewer path.
            if (!Enum.TryParse(navigationParameters.PostMoblock.Post.SocialNetworkType, true,
                    out SocialNetworkNameSdo socialNetworkType))
            {
                socialNetworkType = SocialNetworkNameSdo.none;
            }

            switch (socialNetworkType)
            {
                // Applies only when the lower-cased URL contains "twitter.com/" or "x.com/". When
                // external links for Twitter are turned off, the break falls through to the in-app
                // viewer.
                case SocialNetworkNameSdo.twitter when (navigationParameters.PostMoblock.Post.PostUrl.ToLowerInvariant()
                            .Contains("twitter.com/") ||
                        navigationParameters.PostMoblock.Post.PostUrl.ToLowerInvariant().Contains("x.com/")):
                {
                    if (GlobalConfiguration.UseExternalLinksTwitter)
                    {
                        XService.Instance.ExternalLinksClient.OpenTwitter(navigationParameters.PostMoblock.Post.PostUrl);

                        TrackingService.Instance.TrackClick(navigationParameters.PostMoblock.Post.Id, trackChannel);

                        return new MyContentPostResult(navigationParameters.PostMoblock.Post.Id,
                            MyContentPostActionResult.None);
                    }

                    break;
                }
                
                // Yammer posts with a matching URL always open externally and never reach a
                // viewer.
                case SocialNetworkNameSdo.yammer when navigationParameters.PostMoblock.Post.PostUrl.ToLowerInvariant()
                    .Contains("yammer.com/"):
                {
                    XService.Instance.ExternalLinksClient.OpenYammer(navigationParameters.PostMoblock.Post.PostUrl);

                    TrackingService.Instance.TrackClick(navigationParameters.PostMoblock.Post.Id, trackChannel);

                    return new MyContentPostResult(navigationParameters.PostMoblock.Post.Id,
                        MyContentPostActionResult.None);
                }
            }

            if (!navigationParameters.PostMoblock.Post.PostSocType.HasValue ||
                !_detailViewers.TryGetValue(navigationParameters.PostMoblock.Post.PostSocType.Value, out var viewer))
            {
                return new MyContentPostResult(navigationParameters.PostMoblock.Post.Id,
                    MyContentPostActionResult.None);
            }

            // Tracks a click here only when the state is unknown, or the post is expired and is
            // not a match; for example, an expired match post is not tracked here.
            if ((navigationParameters.PostMoblock.Post.State.HasValue
                 && navigationParameters.PostMoblock.Post.State == PostSocStateSdo.Expired &&
                 navigationParameters.PostMoblock.Post.PostSocType != PostSocTypeSdo.match)
                || !navigationParameters.PostMoblock.Post.State.HasValue)
            {
                TrackingService.Instance.TrackClick(navigationParameters.PostMoblock.Post.Id, trackChannel);
            }

            // The viewer's result is returned as it is, carrying any action taken on the post.
            return await viewer.ShowDetail(navigationParameters, isBusyNotifier, editable, ct, fromMyContents);
        }
    }
}
