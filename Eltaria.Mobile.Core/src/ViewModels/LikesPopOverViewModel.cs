/*
 * Fetches a post's reactions grouped by reaction, always fresh from the post service, and flattens
 * them into one list of users with each user id kept once. The post id comes from the navigation
 * parameter stored in PrepareImpl, which must run before Initialize reads it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.DataObject.User;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.ViewModels.Base;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels
{
    /// <summary>
    /// The popup listing the people who reacted to a post, each once, whatever their reaction.
    /// </summary>
    public class LikesPopOverViewModel : BaseViewModel<LikesPopOverViewModel.Navigation>
    {
        /// <summary>
        /// Navigation parameter kept for Initialize, which reads its PostId.
        /// </summary>
        private Navigation _nav;
        private MvxObservableCollection<UserLightSdo> _likers = new MvxObservableCollection<UserLightSdo>();

        public MvxObservableCollection<UserLightSdo> Likers
        {
            get => _likers;
            set => SetProperty(ref _likers, value);
        }

        public class Navigation
        {
            public Navigation(Guid postId)
            {
                PostId = postId;
            }

            public Guid PostId { get; }
        }

        protected override void PrepareImpl(Navigation parameter)
        {
            _nav = parameter;
        }

        public override async Task Initialize()
        {
            await base.Initialize();

            try
            {
                IsBusy = true;
                // forceRefresh is true, so each opening of the popup asks the service again
                // instead of reusing earlier data.
                var groups = await PostService.Instance.GetGroupedReactionsAsync(_nav.PostId, CancellationToken, forceRefresh: true);
                // Duplicates are dropped by id and the first occurrence is kept, in group order:
                // groups [A, B] and [B, C] give A, B, C.
                Likers = new MvxObservableCollection<UserLightSdo>(groups.Safe()
                    .SelectMany(group => group.Users.Safe())
                    .GroupBy(user => user.Id)
                    .Select(users => users.First()));
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
