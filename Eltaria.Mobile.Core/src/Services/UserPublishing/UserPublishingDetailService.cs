/*
 * Routes a request to show a publishing view to the viewer registered for a social network. One
 * shared instance is created lazily behind a lock and holds a fixed map from network to viewer.
 * ShowPublishView looks up the viewer for the requested network and awaits its own
 * ShowPublishView.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.ViewModels.UserPublishing.DetailViewers;

namespace Eltaria.Mobile.Core.Services.UserPublishing
{
    internal class UserPublishingDetailService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private static UserPublishingDetailService _instance;

        private readonly IDictionary<SocialNetworkNameSdo, UserPublishingDetailViewer> _detailViewers;

        public static UserPublishingDetailService Instance
        {
            get
            {
                // The fast path returns without locking once the instance exists. The second null
                // check inside the lock stops two threads that both saw null from each creating an
                // instance.
                if (_instance != null)
                {
                    return _instance;
                }

                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new UserPublishingDetailService();
                    }
                }
                return _instance;
            }
        }

        public UserPublishingDetailService()
        {
            // The map has only a facebook entry, so every other network value finds no viewer.
            _detailViewers = new Dictionary<SocialNetworkNameSdo, UserPublishingDetailViewer>
            {
                {SocialNetworkNameSdo.facebook, new FacebookPublishingDetailViewer()}
            };
        }

        public async Task ShowPublishView(SocialNetworkNameSdo socialNetwork)
        {
            // For a network with no viewer, the method completes without doing anything or
            // throwing.
            if (_detailViewers.TryGetValue(socialNetwork, out var detailViewerToUse))
                await detailViewerToUse.ShowPublishView();
        }
    }
}
