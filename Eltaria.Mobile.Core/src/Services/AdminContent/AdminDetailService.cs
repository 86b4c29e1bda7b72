/*
 * Singleton that chooses an admin detail viewer from a post's type and hands the showing of the
 * detail to it. The constructor maps poll posts to a quick-poll viewer. V2, Generic and Message
 * posts all share a single V2 viewer instance.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Eltaria.DataObject;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Core.ViewModels.AdminDetailViewers;
using Eltaria.Mobile.Core.ViewModels.AdminDetailViewModels.AdminDetailViewers;

namespace Eltaria.Mobile.Core.Services.AdminContent
{
    internal class AdminDetailService : ServiceBase
    {
        private readonly IDictionary<PostSocTypeSdo, AdminDetailViewer> _detailViewers;
        
        private static readonly object Instancelock = new object();

        private static AdminDetailService _instance;
        
        public static AdminDetailService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new AdminDetailService();
                    }

                return _instance;
            }
        }

        public AdminDetailService()
        {
            // Entries are added with Dictionary semantics, so mapping an already listed type a
            // second time would throw.
            _detailViewers = new Dictionary<PostSocTypeSdo, AdminDetailViewer>
            {
                { PostSocTypeSdo.poll, new AdminQuickPollDetailViewer() }
            };
            
            var webPageDetailViewer = new AdminV2DetailViewer();
            _detailViewers.Add(PostSocTypeSdo.V2, webPageDetailViewer);
            _detailViewers.Add(PostSocTypeSdo.Generic, webPageDetailViewer);
            _detailViewers.Add(PostSocTypeSdo.Message, webPageDetailViewer);
        }
        
        public  Task<AdminContentActionResult> ShowDetailAsync(AdminDetailNavigation navigationParameters, Action<bool> isBusyNotifier, bool commentsRequested)
        {
            // A post with no type, or with a type not mapped in the constructor, yields null
            // rather than a task, so awaiting the result without a null check would throw.
            if(navigationParameters.Post.PostSocType != null && _detailViewers.TryGetValue(navigationParameters.Post.PostSocType.Value, out var adminDetailViewer))
                return adminDetailViewer.ShowDetail(navigationParameters, isBusyNotifier, commentsRequested);
            
            return null;
        }
    }
}
