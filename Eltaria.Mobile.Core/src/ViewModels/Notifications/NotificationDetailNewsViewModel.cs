/*
 * Shows a newsletter notification received at navigation and opens a tapped post in the read-only
 * post detail. PrepareImpl stores the notification for binding. ShowPostCommand turns the tapped
 * post into a post tile and a bookmark and hands them to the post detail service.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;

namespace Eltaria.Mobile.Core.ViewModels.Notifications
{
    /// <summary>
    /// A newsletter notification: the screen lists its sections and their posts, and a tapped post
    /// opens in the post detail (read only). Section header rows have no post: nothing opens.
    /// </summary>
    public class NotificationDetailNewsViewModel : BaseViewModel<NotificationDetailNewsViewModel.Navigation>
    {
        private NotificationExtended _theNotification;

        public NotificationExtended TheNotification
        {
            get => _theNotification;
            set => SetProperty(ref _theNotification, value);
        }

        public IMvxAsyncCommand<EltariaPostSdo> ShowPostCommand => new MvxAsyncCommand<EltariaPostSdo>(DoShowPost);

        protected override void PrepareImpl(Navigation parameter)
        {
            // A null parameter leaves TheNotification null rather than throwing.
            TheNotification = parameter?.Notification;
        }

        /// <summary>
        /// Header rows pass a null post, which returns at once.
        /// </summary>
        private async Task DoShowPost(EltariaPostSdo post)
        {
            if (post == null)
            {
                return;
            }

            try
            {
                // The tile is built with this screen's type as its origin. The busy callback
                // mirrors the service's progress into IsBusy. editable: false opens the detail
                // read only.
                await PostDetailService.Instance.ShowDetail(
                    PostDetailNavigation.Create(post.ToPostMoblockViewModel(null, typeof(NotificationDetailNewsViewModel)), new BookmarkViewModel(post)),
                    busy => IsBusy = busy, editable: false, CancellationToken);
            }
            catch (Exception ex)
            {
                // Any failure is passed to the shared exception handling instead of escaping the
                // command.
                ManageViewModelException(ex);
            }
        }

        public class Navigation
        {
            public Navigation(NotificationExtended notification)
            {
                Notification = notification;
            }

            public NotificationExtended Notification { get; set; }
        }
    }
}
