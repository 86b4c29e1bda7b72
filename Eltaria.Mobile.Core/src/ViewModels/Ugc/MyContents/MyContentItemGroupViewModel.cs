/*
 * Represents one date section of the user's content list. The constructor converts the date to
 * local time, formats it for display and wraps the given item view models in an observable
 * collection. Through ISectionViewModel the section exposes its posts as objects, its display date
 * as the key, and a count one greater than the post count. Tapping an item opens its detail
 * through MyContentDetailService. The result is applied to the matching item here, or passed back
 * through the parent MyContentsViewModel's callbacks and refresh command.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Client.Core.Services.Home;
using Eltaria.Mobile.Commands;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.MyContent;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Dashboard;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.MyContents
{
    public class MyContentItemGroupViewModel : BaseViewModel, ISectionViewModel
    {
        #region Commands

        public IMvxAsyncCommand<MyContentItemViewModel> MyContentItemClickedCommand =>
            new MvxAsyncCommand<MyContentItemViewModel>(DoMyContentItemClicked);

        #endregion

        #region Data

        private MyContentsViewModel _parent;
        private DateTime _date;
        private string _dateDisplay;
        private ObservableCollection<MyContentItemViewModel> _posts;

        #endregion

        #region ISectionViewModel

        /// <summary>
        /// Reports one more than the number of posts, so a group with no posts still returns 1.
        /// </summary>
        public int Count => _posts.Safe().Count + 1;

        public IEnumerable<object> Objects => Posts;

        public string Key => DateDisplay;

        #endregion

        #region Properties

        public MyContentsViewModel Parent
        {
            get => _parent;
            set => SetProperty(ref _parent, value);
        }

        public DateTime Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }

        public string DateDisplay
        {
            get => _dateDisplay;
            set => SetProperty(ref _dateDisplay, value);
        }

        public ObservableCollection<MyContentItemViewModel> Posts
        {
            get => _posts;
            set => SetProperty(ref _posts, value);
        }

        #endregion

        #region Constructor

        public MyContentItemGroupViewModel(DateTime date, IEnumerable<MyContentItemViewModel> posts, MyContentsViewModel parent)
        {
            // The date is converted to local time before formatting, so the displayed day follows
            // the device time zone. DisplayDate uses the long date pattern ("D") of the current UI
            // culture.
            Date = date.ToLocalTime();
            DateDisplay = Date.ToString("D", CultureInfo.CurrentUICulture);
            Posts = new ObservableCollection<MyContentItemViewModel>(posts);
            Parent = parent;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Removes only the first post whose id matches, and an unknown id leaves the group
        /// unchanged. The parent is not notified even if the group becomes empty.
        /// </summary>
        public void RemoveItem(Guid postId)
        {
            var item = Posts.FirstOrDefault(p => p.Post.Id == postId);
            if (item is null)
            {
                return;
            }

            Posts.Remove(item);
        }

        private async Task DoMyContentItemClicked(MyContentItemViewModel item)
        {
            // Articles and videos open only once published, and in any other state they return
            // without showing the detail. Other subtypes always open.
            if (item.Post.PostSocSubType is PostSocSubtypeSdo.Article ||
                item.Post.PostSocSubType is PostSocSubtypeSdo.Video)
                if (item.Post.State != PostSocStateSdo.published)
                    return;

            var postResult = await MyContentDetailService.Instance.ShowDetail(CancellationToken, item);
            if (postResult == null)
            {
                return;
            }

            // The result is matched to a post in this group by id. If no post matches a non-empty
            // id, none of the actions below are applied.
            var post = Posts?.FirstOrDefault(p => p.Post?.Id == postResult.PostId);
            if (post == null && postResult.PostId != Guid.Empty)
            {
                return;
            }

            // Removing the last post asks the parent to handle the now empty group via
            // EmptyGroupCallback.
            if (postResult.Action == MyContentPostActionResult.Removed)
            {
                Posts.Remove(post);

                if (!Posts.Any())
                {
                    Parent.EmptyGroupCallback(this);
                }
            }

            if (postResult.Action == MyContentPostActionResult.Published || postResult.Action == MyContentPostActionResult.ScheduledDateChanged)
            {
                // With an empty id no item is updated here, and the whole list is refreshed
                // through the parent instead.
                if (postResult.PostId == Guid.Empty)
                    await Parent.RefreshCommand.ExecuteAsync();
            }

            // For example, a Published result for a post in this group marks it published and
            // reports DateTime.Now, the current local time, to the parent as its new date.
            if (postResult.Action == MyContentPostActionResult.Published && postResult.PostId != Guid.Empty)
            {
                post.State = PostSocStateSdo.published;
                Parent.ScheduledDateChangedCallback(post.Post.Id, DateTime.Now);
            }

            if (postResult.Action == MyContentPostActionResult.ScheduledDateChanged && postResult.PostId != Guid.Empty)
            {
                // The new date is forwarded only when the result is a
                // MyContentPostScheduledDateChangedResult; otherwise nothing is reported.
                var scheduledResult = postResult as MyContentPostScheduledDateChangedResult;
                if (scheduledResult != null)
                {
                    Parent.ScheduledDateChangedCallback(post.Post.Id, scheduledResult.NewScheduledDate);
                }
            }

            if (postResult.Action == MyContentPostActionResult.Archived && postResult.PostId != Guid.Empty)
            {
                post.State = PostSocStateSdo.archived;
            }
        }

        #endregion
    }
}
