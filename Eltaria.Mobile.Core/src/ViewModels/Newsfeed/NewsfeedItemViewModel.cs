/*
 * Base for newsfeed entries, copying the fields all entry types share from a NewsFeedItemExtended:
 * relative creation date, content and author images, click action, entry type and the item itself.
 * It also wraps each attached media in an UploadImageViewModel and starts its loading. Subclasses
 * run this constructor first and then set UsernameLabel and their own fields, so the click action
 * and stored item are already available to them.
 */
using Eltaria.DataObject.NewsFeed;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.ViewModels.Audio;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;

using System.Collections.Generic;
using System.Linq;

namespace Eltaria.Mobile.Core.ViewModels.Newsfeed
{
    public class NewsfeedItemViewModel : BaseViewModel
    {
        #region Properties

        private string _usernameLabel;
        /// <summary>
        /// Username label
        /// </summary>
        public string UsernameLabel
        {
            // The setter discards SetProperty's result, and the value is left to subclasses
            // because this constructor never assigns it.
            get => _usernameLabel; set
            {
                _ = SetProperty(ref _usernameLabel, value);
            }
        }

        private ClickActionSdo _clickAction;
        /// <summary>
        /// ClickAction
        /// </summary>
        public ClickActionSdo ClickAction
        {
            get => _clickAction;
            set => SetProperty(ref _clickAction, value);
        }

        private string _date;
        /// <summary>
        /// Creation Date
        /// </summary>
        public string Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }

        private string _contentImageUrl;
        /// <summary>
        /// Content image url
        /// </summary>
        public string ContentImageUrl
        {
            get => _contentImageUrl;
            set => SetProperty(ref _contentImageUrl, value);
        }

        private string _userImageUrl;
        /// <summary>
        /// Author image url
        /// </summary>
        public string UserImageUrl
        {
            get => _userImageUrl;
            set => SetProperty(ref _userImageUrl, value);
        }

        private NewsFeedItemTypeSdo _type;
        /// <summary>
        /// NewsFeed Item type
        /// </summary>
        public NewsFeedItemTypeSdo Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        /// <summary>
        /// Holds the whole source item, including fields not copied into the properties above.
        /// </summary>
        private NewsFeedItemExtended _datas;
        /// <summary>
        /// NewsFeedItem datas
        /// </summary>
        public NewsFeedItemExtended Datas
        {
            get => _datas;
            set => SetProperty(ref _datas, value);
        }

        private List<UploadImageViewModel> _mediasComment;
        public List<UploadImageViewModel> MediasComment
        {
            get => _mediasComment;
            set => SetProperty(ref _mediasComment, value);
        }

        #endregion

        #region Construtor

        public NewsfeedItemViewModel(NewsFeedItemExtended item)
        {
            // The relative text is computed once at construction, and this class does not refresh
            // it afterwards.
            Date = item.CreationDate.TimeAgoLocal();
            ContentImageUrl = item.OptimizedImage;
            UserImageUrl = item.AuthorPictureUrl;
            ClickAction = item.ClickAction;
            Type = item.Type;

            Datas = item;

            MediasComment = [];
            // A null or empty media list leaves MediasComment as an empty list rather than null,
            // so it can always be enumerated.
            if (item.MediasComment != null && item.MediasComment.Any())
            {
                foreach (var comment in item.MediasComment)
                {
                    var vm = new UploadImageViewModel(comment.Short, comment.ContentType, comment.Height, comment.Width);
                    MediasComment.Add(vm);
                    // OpenAsync is started but not awaited, so the constructor returns while
                    // images load, and a failure of that task is not observed here.
                    _ = vm.OpenAsync();
                }
            }
        }

        #endregion
    }
}
