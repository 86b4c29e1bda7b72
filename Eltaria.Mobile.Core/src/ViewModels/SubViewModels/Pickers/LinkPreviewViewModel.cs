/*
 * Holds the bindable preview of a link: image, title, description, caption and domain. The link
 * constructor marks the preview for fetching, while the other constructors fill the fields
 * directly and skip fetching. Initialize either marks the preview loaded at once or fetches URL
 * info through UgcService, or, for links containing "viewpost", resolves the post through
 * ExternalActivationUtils and PostService. Content setters also raise change notices for the
 * computed display flags.
 */
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Ugc;
using System;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Ugc;
using Eltaria.Mobile.Core.Services.Posts;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers
{
    public class LinkPreviewViewModel : MvxNotifyPropertyChanged
    {
        private bool _isLightMode;
        private bool _hasLoadedPreview;
        private bool _isLoadingPreview;
        private string _link;
        private string _imageUrl;
        private string _title;
        private string _description;
        private string _caption;
        private string _domain;
        private bool _isViewPost;
        /// <summary>
        /// Set to true only by the link constructor; Initialize fetches nothing while it is false.
        /// </summary>
        public bool ShouldFetchLinkDatas;

        public bool ShouldDisplayImage => ImageUrl.IsNotNullOrWhiteSpace();
        public bool ShouldDisplayCaption => Caption.IsNotNullOrWhiteSpace();
        public bool ShouldDisplayTitle => Title.IsNotNullOrWhiteSpace();
        /// <summary>
        /// In light mode the description is shown only when there is no title: with title "A" and
        /// description "B" this is false in light mode and true otherwise.
        /// </summary>
        public bool ShouldDisplayDescription => (!IsLightMode && Description.IsNotNullOrWhiteSpace())
            || IsLightMode && Title.IsNullOrWhiteSpace() && Description.IsNotNullOrWhiteSpace();
        /// <summary>
        /// Caption is not part of this check, so a preview with only a caption still counts as
        /// empty.
        /// </summary>
        public bool IsEmpty => ImageUrl.IsNullOrWhiteSpace() && Title.IsNullOrWhiteSpace() && Description.IsNullOrWhiteSpace();

        public bool IsLightMode
        {
            get => _isLightMode;
            set
            {
                SetProperty(ref _isLightMode, value);
            }
        }

        public bool HasLoadedPreview
        {
            get => _hasLoadedPreview;
            set
            {
                SetProperty(ref _hasLoadedPreview, value);
            }
        }

        public bool IsLoadingPreview
        {
            get => _isLoadingPreview;
            set => SetProperty(ref _isLoadingPreview, value);
        }

        public string Link
        {
            get => _link;
            set => SetProperty(ref _link, value);
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set
            {
                SetProperty(ref _imageUrl, value);
                // The display flags are computed, so each content setter raises their change
                // notices itself.
                RaisePropertyChanged(() => ShouldDisplayImage);
                RaisePropertyChanged(() => IsEmpty);

            }
        }

        public string Title
        {
            get => _title;
            set
            {
                SetProperty(ref _title, value);
                RaisePropertyChanged(() => ShouldDisplayTitle);
                RaisePropertyChanged(() => IsEmpty);
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                SetProperty(ref _description, value);
                RaisePropertyChanged(() => ShouldDisplayDescription);
                RaisePropertyChanged(() => IsEmpty);
            }
        }

        public string Caption
        {
            get => _caption;
            set
            {
                SetProperty(ref _caption, value);
                RaisePropertyChanged(() => ShouldDisplayCaption);
            }
        }

        public string Domain
        {
            get => _domain;
            set => SetProperty(ref _domain, value);
        }

        public bool IsViewPost
        {
            get => _isViewPost;
            set => SetProperty(ref _isViewPost, value);
        }

        #region Handling Events

        /// <summary>
        /// JsonIgnore keeps the handler out of Newtonsoft serialization; it is raised with null
        /// event args once a fetch attempt ends.
        /// </summary>
        [JsonIgnore]
        public EventHandler LinkPreviewHasLoaded;

        #endregion //Handling Events


        public LinkPreviewViewModel()
        {
        }

        public LinkPreviewViewModel(string link, bool isLightMode)
        {
            ShouldFetchLinkDatas = true;
            Link = link;
            IsLightMode = isLightMode;
            // Case-insensitive match on "viewpost" anywhere in the link, e.g. ".../ViewPost?id=5"
            // gives true and routes Initialize to InitializeFromViewPost.
            IsViewPost = link.ValueOrEmpty().ToLower().Contains("viewpost");
        }
        public LinkPreviewViewModel(EltariaPostSdo post, bool isLightMode)
        {
            ShouldFetchLinkDatas = false;
            ImageUrl = post.GetImageUrl(MediaSize.Medium);
            Title = post.WallTitle();
            Description = post.WallText();
            Link = post.DirectPostLink;
            IsLightMode = isLightMode;

            // A blank title takes the description's text and the description is cleared, e.g.
            // title "" and description "Hi" become title "Hi" and description "".
            if (Title.IsNullOrWhiteSpace())
            {
                Title = Description;
                Description = string.Empty;
            }
        }

        public LinkPreviewViewModel(string imageUrl, string title, string description, string caption)
        {
            ShouldFetchLinkDatas = false;
            ImageUrl = imageUrl;
            Title = title;
            Description = description;
            Caption = caption;
        }

        /// <summary>
        /// Connectivity is checked first. When offline, when there is nothing to fetch, or when a
        /// preview is already loaded, the preview is marked loaded without a fetch or a
        /// LinkPreviewHasLoaded event, so repeat calls do not refetch.
        /// </summary>
        public async Task Initialize(CancellationToken ct)
        {
            if (!ResilienceService.Instance.IsConnected)
            {
                IsLoadingPreview = false;
                HasLoadedPreview = true;
                return;
            }

            if (!ShouldFetchLinkDatas || HasLoadedPreview)
            {
                IsLoadingPreview = false;
                HasLoadedPreview = true;
                return;
            }


            IsLoadingPreview = true;

            if (!IsViewPost)
                await InializeFromOgTags(ct);
            else
                await InitializeFromViewPost(ct);


            // Both fetch helpers swallow every exception, cancellation included, so this point is
            // reached after failures too and the preview is marked loaded whether or not any field
            // was filled.
            IsLoadingPreview = false;
            HasLoadedPreview = true;
            LinkPreviewHasLoaded?.Invoke(this, null);
        }

        private async Task InializeFromOgTags(CancellationToken ct)
        {
            try
            {
                // Task.Run moves the service call off the calling thread; ct is passed to both
                // Task.Run and the service.
                var urlInfo = await Task.Run(() => UgcService.Instance.GetUrlInfosAsync(Link, ct), ct);
                if (urlInfo != null)
                {
                    ImageUrl = urlInfo.Image;
                    Title = urlInfo.Title;
                    Description = urlInfo.Description;
                    Caption = urlInfo.SiteName;
                    // Domain starts as the site name and is replaced below by the link's host when
                    // the link parses.
                    Domain = Caption;

                    try
                    {
                        var link = Link;
                        if (!link.ValueOrEmpty().Contains("://"))
                        {
                            link = $"http://{link}";
                        }

                        // If Uri throws, the exception is dropped and Domain keeps the site name.
                        var uri = new Uri(link);
                        Domain = uri.Host.Replace("www.", string.Empty);
                    }
                    catch (Exception)
                    {
                    }

                    HasLoadedPreview = true;
                }
            }
            catch (Exception)
            {
            }
        }



        private async Task InitializeFromViewPost(CancellationToken ct)
        {
            try
            {
                // No cancellation token reaches this call, and a null result leaves the preview
                // fields unchanged.
                var viewPostInfos = await ExternalActivationUtils.GetViewPostInfos(Link);

                if (viewPostInfos != null)
                {
                    var post = await Task.Run(() => PostService.Instance.GetByIdAsync(viewPostInfos.PostId, ct, false));

                    if (post != null)
                    {
                        ImageUrl = post.GetImageUrl(MediaSize.Medium);
                        Title = post.WallTitle();
                        Description = post.WallText();
                        // This uses the same title fallback as the post constructor: a blank title
                        // takes the description, which is then cleared.
                        if (Title.IsNullOrWhiteSpace())
                        {
                            Title = Description;
                            Description = string.Empty;
                        }
                        HasLoadedPreview = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
