/*
 * Builds the display state for a newsfeed entry that carries a comment. After the base constructor
 * has copied the shared fields, it maps the item's secondary content to the post title and its
 * main content to the comment text. It formats the author line from a localized template and
 * rebuilds the attached-media list, starting each media's loading.
 */
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;

using System.Linq;

namespace Eltaria.Mobile.Core.ViewModels.Newsfeed
{
    public class NewsFeedCommentItemViewModel : NewsfeedItemViewModel
    {

        #region Properties

        private string _postTitle;
        /// <summary>
        /// Comment title
        /// </summary>
        public string PostTitle
        {
            get => _postTitle;
            set => SetProperty(ref _postTitle, value);
        }

        private string _commentText;
        /// <summary>
        /// Comment text
        /// </summary>
        public string CommentText
        {
            get => _commentText;
            set => SetProperty(ref _commentText, value);
        }
        #endregion
        #region ctr
        public NewsFeedCommentItemViewModel(NewsFeedItemExtended item) : base(item)
        {
            PostTitle = item.SecondaryContent;
            CommentText = item.Content;
            // The localized template receives the author's full name as its {0} argument.
            UsernameLabel = string.Format(NewsFeed.TxtNewsfeedCommentedLabel, item.AuthorFullName);
            // A new empty list replaces the one the base constructor filled, and the loop below
            // refills it from the same media entries.
            MediasComment = [];
            if (item.MediasComment != null && item.MediasComment.Any())
            {
                foreach (var comment in item.MediasComment)
                {
                    var vm = new UploadImageViewModel(comment.Short, comment.ContentType, comment.Height, comment.Width);
                    MediasComment.Add(vm);
                    // The open task is discarded, so the constructor returns before media loading
                    // finishes.
                    _ = vm.OpenAsync();
                }
            }
        }
        #endregion
    }
}
