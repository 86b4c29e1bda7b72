/*
 * Abstract MvvmCross base view model for a post detail screen. It holds the shown post
 * (ThePostMoblock), its media list, a player URL and display flags as bindable properties, and
 * exposes commands for attached files, downloads, media viewing, comments, category search and
 * sharing. Assigning ThePostMoblock recomputes ShouldDisplayMediaIcon from the current PlayerUrl,
 * and assigning Medias refreshes MediasViewModels and HasMedias. ParseMentions rewrites the text
 * blocks of a post with parsed mention strings and gathers the mentions it finds. Subclasses
 * supply CreateSocialActionButtonsViewModel.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.Followers;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Detail;
using Eltaria.DataObject.Post.Detail.Blocks;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.HashTag;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Weblink;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.MediaPlayers.Youtube;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.PdfDocuments;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Core.ViewModels.Search;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;
using Eltaria.Mobile.Common.Models.ApiExtended;
#endregion

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.Base
{
    [SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
    public abstract class PostDetailBase : BaseViewModel
    {
        #region Members

        private SocialActionButtonsViewModel _socialActionButtonsViewModel;

        private string _playerUrl;

        private List<MentionInfos> _mentions;

        private bool _shouldDisplayMediaIcon;
        private bool _shouldShowAttachedFilesButton;
        private bool _shouldShowAttachedFiles;

        private bool _loading;

        /// <summary>
        /// The post wrapper most members read; commands and PostTitle dereference it without a null
        /// check, so it must be assigned before they run.
        /// </summary>
        private PostMoblockViewModel _thePostMoblock;
        private InternalContentPostExtended _thePostContent;

        private EltariaMediaListViewModel _medias;
        private List<EltariaMediaViewModel> _mediasViewModels;
        private bool _isImageVisible;
        private bool _shouldDisplayPlayer;
        private bool _postHasSocialActions;
        private int _commentsNumber;
        #endregion

        #region Commands

        /// <summary>
        /// Each command getter builds a new MvxAsyncCommand on every read, so two reads return two
        /// distinct objects. None of them is given a CanExecute check.
        /// </summary>
        public IMvxAsyncCommand ShowAttachedFilesCommand
        {
            get
            {
                return new MvxAsyncCommand(DoShowAttachedFiles);
            }
        }

        public IMvxAsyncCommand<MediaFileViewModel> DownloadAttachedFileCommand
        {
            get
            {
                return new MvxAsyncCommand<MediaFileViewModel>(DoDownloadAttachedFile);
            }
        }

        public IMvxAsyncCommand<MediaGalleryViewModel.MediaGalleryParameters> ShowMediaDetailCommand
        {
            get
            {
                return new MvxAsyncCommand<MediaGalleryViewModel.MediaGalleryParameters>(DoShowMediaDetail);
            }
        }

        public IMvxAsyncCommand ShowPostCommentCommand
        {
            get
            {
                return new MvxAsyncCommand(DoShowPostComments);
            }
        }

        public IMvxAsyncCommand<CategoryLightSdo> NavigateToCategoryCommand
        {
            get
            {
                return new MvxAsyncCommand<CategoryLightSdo>(DoNavigateToCategoryCommand);
            }
        }

        public IMvxAsyncCommand ShowShareDialogCommand
        {
            get
            {
                return new MvxAsyncCommand(DoShowShareDialog);
            }
        }

        #endregion Commands

        #region Private Methods

        /// <summary>
        /// Only flips the visibility flag; the work is synchronous, so a completed task is
        /// returned.
        /// </summary>
        private Task DoShowAttachedFiles()
        {
            ShouldShowAttachedFiles = !ShouldShowAttachedFiles;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Order matters here: tracking first, then the Android close check, then the choice
        /// between the in-app PDF viewer and the web browser. Any exception thrown synchronously,
        /// including from a null media or a null DownLoadUrl, is logged and swallowed, and a
        /// completed task is returned.
        /// </summary>
        private Task DoDownloadAttachedFile(MediaFileViewModel media)
        {
            try
            {
                // Only media with an id are tracked as downloaded.
                if (media.MedId.HasValue)
                {
                    TrackingService.Instance.TrackDownloadedMedia(media.MedId.Value);
                }

                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    // On Android only: a link into the web root that resolves to a media-drive
                    // activation closes this screen first. Execution then still goes on to the PDF
                    // or browser step below.
                    if (media.DownLoadUrl.Contains(Common.Configuration.GlobalConfiguration.WebRootUrl))
                    {
                        if (ExternalActivationUtils.GetActivationType(media.DownLoadUrl) == ExternalActivationUtils.ActivationType.MediaDrive)
                        {
                            Close();
                        }
                    }
                }

                // Media-drive documents not hosted on drive.google.com open in the in-app PDF
                // viewer, and that navigation task is returned as is. Every other case falls
                // through to the browser. On a null MedId, Nullable ToString yields an empty
                // string for the viewer.
                if (media.Type == SocialItemRelatedMediaTypeSdo.MediaDriveDoc && !media.DownLoadUrl.Contains("drive.google.com"))
                {
                    return NavigationService.Instance.Navigate<PdfDocumentViewModel, PdfDocumentViewModel.Navigation>(new PdfDocumentViewModel.Navigation(media.DownLoadUrl, media.Title, media.Type, media.MedId.ToString()));
                }

                // The second argument is true only on iOS.
                XService.Instance.WebBrowser.ShowWebPage(media.DownLoadUrl, EltariaApp.Instance.CurrentDevice.IsIos);
            }
            catch (Exception error)
            {
                AppLogger.Instance.TrackException(error);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Does nothing when there is no post. Android and other platforms take different paths,
        /// each checking the embed players, then the native players, then a fallback.
        /// initialParameters is not read.
        /// </summary>
        private async Task DoShowMediaDetail(MediaGalleryViewModel.MediaGalleryParameters initialParameters)
        {
            // Stays empty unless a native PDF is included and the service returns a result.
            var doc = string.Empty;
            if (ThePostMoblock != null && ThePostMoblock.Post != null)
            {
                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    // Android: the first embed player's URL opens in the web browser, and nothing
                    // else runs.
                    if (ThePostMoblock.Post.EmbedMediaPlayers.Safe().Any())
                    {
                        var player = ThePostMoblock.Post.EmbedMediaPlayers.Safe().FirstOrDefault();
                        XService.Instance.WebBrowser.ShowWebPage(player.EmbedUrl);
                        return;
                    }

                    // Next comes the first native player; here its MediaUrl, not EmbedMedia, is
                    // opened in the browser.
                    if (ThePostMoblock.Post.NativeMediaPlayers.Safe().Any())
                    {
                        var player = ThePostMoblock.Post.NativeMediaPlayers.FirstOrDefault();
                        XService.Instance.WebBrowser.ShowWebPage(player.MediaUrl);
                        return;
                    }
                    
                    // A document URL is fetched only when IsPdfNativeIncluded is exactly true; a
                    // null value counts as false.
                    if (ThePostMoblock.IsPdfNativeIncluded == true)
                    {
                        var res = await PostService.Instance.GetDocUrl(ThePostMoblock.Post.Id, CancellationToken, false);
                        if (res != null)
                        {
                            doc = res.DocUrl;
                        }
                    }
                    
                    // Fallback on Android: a full-screen gallery of the media list, starting at
                    // index 0. The share button follows the post's IsShareable, and the fetched
                    // document URL, possibly empty, is passed along.
                    await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation>(
                                              new MediaGalleryViewModel.Navigation(Medias.Medias,
                                                                                   new MediaGalleryParametersBuilder()
                                                                                       .FullScreenOnly(true)
                                                                                       .ShowDownloadButton(true)
                                                                                       .ShowOpenYoutubeButton(true)
                                                                                       .ShowShareButton(ThePostMoblock.Post.IsShareable)
                                                                                       .InitialIndex(0).SetDocURl(doc)
                                                                                       .Build()));
                    return;
                }
                                
                // Other platforms: nothing is navigated to when a player exists. Instead PlayerUrl
                // is set so an inline player can bind to it. An embed player with a null Provider
                // changes nothing but still returns.
                if ((ThePostMoblock.Post.EmbedMediaPlayers?.Any()).GetValueOrDefault())
                {
                    var player = ThePostMoblock.Post.EmbedMediaPlayers.Safe().FirstOrDefault();
                    if (player != null)
                    {
                        if (player.Provider != null)
                        {
                            PlayerUrl = player.EmbedUrl;
                            // The inline player shows only when the media list holds exactly one
                            // item and that item is a video. For example, [video] gives true,
                            // while [video, image] or [image] gives false.
                            if (ThePostMoblock.Post.MediaList.Safe().Count() == 1 &&
                                ThePostMoblock.Post.MediaList.Safe().OfType<MediaGalleryVideoItemSdo>().Count() == 1)
                            {
                                ShouldDisplayPlayer = true;
                            }
                            else
                            {
                                ShouldDisplayPlayer = false;
                            }
                        }
                    }

                    return;
                }    
                
                // Native players follow the same one-video rule but feed EmbedMedia into
                // PlayerUrl.
                if ((ThePostMoblock.Post.NativeMediaPlayers?.Any()).GetValueOrDefault())
                {
                    var player = ThePostMoblock.Post.NativeMediaPlayers.FirstOrDefault();
                    if (player != null)
                    {
                        PlayerUrl = player.EmbedMedia;
                        if (ThePostMoblock.Post.MediaList.Safe().Count() == 1 &&
                            ThePostMoblock.Post.MediaList.Safe().OfType<MediaGalleryVideoItemSdo>().Count() == 1)
                        {
                            ShouldDisplayPlayer = true;
                        }
                        else
                        {
                            ShouldDisplayPlayer = false;
                        }
                    }

                    return;
                }


                // With no player at all, the post's large image opens in the media detail screen.
                await NavigationService.Instance.Navigate<MediaDetailViewModel, MediaDetailViewModel.MediaNavigation>(
                                                    MediaDetailViewModel.MediaNavigation.Create(
                                                        ThePostMoblock.Post.GetImageUrl(Common.Configuration.CoreSharedConstants.IMAGE_BASE_LARGE)));
            }
        }

        /// <summary>
        /// Opens the detail flow again through PostDetailService. It passes a fresh
        /// PostMoblockViewModel around the same post, tagged with PostDetailBase as its source
        /// type, plus a bookmark view model and the current channel tracker. The callback mirrors
        /// the service's busy state into IsBusy.
        /// </summary>
        private Task DoShowPostComments()
        {
            return PostDetailService.Instance.ShowDetail(
                PostDetailNavigation.Create(
                    new PostMoblockViewModel(this.ThePostMoblock.Post, null, typeof(PostDetailBase)),
                    new BookmarkViewModel(this.ThePostMoblock.Post), channelId: TrackingService.Instance.ChannelNavigationTracker), isBusy => { IsBusy = isBusy; }, false, CancellationToken);
        }

        #endregion Private Methods
        /// <summary>
        /// Searches by the tapped category's name and id; a null category throws here.
        /// </summary>
        private Task DoNavigateToCategoryCommand(CategoryLightSdo category)
        {
            return NavigationService.Instance.Navigate<SearchViewModel, SearchViewModel.Navigation>(new SearchViewModel.Navigation()
                                                                                           {
                                                                                               CategoryName = category.Name,
                                                                                               CategoryId = category.Id
                                                                                               }
                                                                                                );
        }
        /// <summary>
        /// The share chooser always receives PostDetailV2ViewModel as the source type, whichever
        /// subclass is running.
        /// </summary>
        private Task DoShowShareDialog()
        {
            return NavigationService.Instance.Navigate<SocialNetworkChooserViewModel, SocialNetworkChooserViewModel.Navigation>(new SocialNetworkChooserViewModel.Navigation(ThePostMoblock.Post, typeof(PostDetailV2ViewModel), TrackingService.Instance.ChannelNavigationTracker));
        }
        #region Properties

        /// <summary>
        /// Posts from the eltaria network show the author when sponsored and the title otherwise.
        /// Posts from any other network show the social account's display name. This is raised
        /// again whenever ThePostMoblock is assigned.
        /// </summary>
        public string PostTitle
        {
            get
            {
                if (ThePostMoblock.Post.SocialNetwork() == SocialNetworkNameSdo.eltaria)
                {
                    if(ThePostMoblock.Post.PostSocType == PostSocTypeSdo.Sponsored)
                    {
                        return ThePostMoblock.Post.PostSocAuthor;
                    }

                    return ThePostMoblock.Post.Title;
                }

                return ThePostMoblock.Post.SocialAccountDisplayName;
            }
        }

        /// <summary>
        /// Set once in the constructor; it is false when the current company parameters are null.
        /// </summary>
        public bool IsSchedulingEnabled { get; }

        public SocialActionButtonsViewModel SocialActionButtonsViewModel
        {
            get
            {
                return _socialActionButtonsViewModel;
            }

            set
            {
                SetProperty(ref _socialActionButtonsViewModel, value);
            }
        }

        /// <summary>
        /// Set by DoShowMediaDetail on non-Android devices. ShouldDisplayMediaIcon reads it only
        /// when ThePostMoblock is assigned, so a later change does not update the icon.
        /// </summary>
        public string PlayerUrl
        {
            get
            {
                return _playerUrl;
            }

            set
            {
                SetProperty(ref _playerUrl, value);
            }
        }

        public List<MentionInfos> Mentions
        {
            get
            {
                return _mentions;
            }

            // Unlike the SetProperty setters, this raises a change notification even when the same
            // list is assigned again.
            set
            {
                _mentions = value;
                RaisePropertyChanged(() => Mentions);
            }
        }

        public bool ShouldDisplayMediaIcon
        {
            get
            {
                return _shouldDisplayMediaIcon;
            }

            set
            {
                SetProperty(ref _shouldDisplayMediaIcon, value);
            }
        }

        public bool ShouldShowAttachedFilesButton
        {
            get
            {
                return _shouldShowAttachedFilesButton;
            }

            set
            {
                SetProperty(ref _shouldShowAttachedFilesButton, value);
            }
        }

        /// <summary>
        /// Toggled by ShowAttachedFilesCommand.
        /// </summary>
        public bool ShouldShowAttachedFiles
        {
            get
            {
                return _shouldShowAttachedFiles;
            }

            set
            {
                SetProperty(ref _shouldShowAttachedFiles, value);
            }
        }

        public bool Loading
        {
            get
            {
                return _loading;
            }
            set
            {
                SetProperty(ref _loading, value);
            }
        }


        public PostMoblockViewModel ThePostMoblock
        {
            get
            {
                return _thePostMoblock;
            }

            // A null value leaves ShouldDisplayMediaIcon untouched. Both notifications are raised
            // even when the same instance is assigned again.
            set
            {
                _thePostMoblock = value;

                if (ThePostMoblock != null)
                {
                    // The icon shows only for a media post with no player URL and no podcast
                    // button. For example, IsMedia true, PlayerUrl empty and
                    // ShouldDisplayPodcastBtn false gives true. Any set PlayerUrl gives false.
                    ShouldDisplayMediaIcon = ThePostMoblock.Post.IsMedia && PlayerUrl.IsNullOrWhiteSpace() && !ThePostMoblock.ShouldDisplayPodcastBtn;

                }
                RaisePropertyChanged(() => ThePostMoblock);
                RaisePropertyChanged(() => PostTitle);
            }
        }
        
        public InternalContentPostExtended ThePostContent
        {
            get
            {
                return _thePostContent;
            }

            set
            {
                SetProperty(ref _thePostContent, value);
            }
        }
        
        public EltariaMediaListViewModel Medias
        {
            get
            {
                return _medias;
            }

            // The field is assigned before its list is read, so a null value throws after _medias
            // has already changed and before any notification. HasMedias is raised here because it
            // is computed from Medias.
            set
            {
                _medias = value;
                // ToList takes a new copy, so later changes to Medias.Medias do not reach
                // MediasViewModels until Medias is assigned again.
                MediasViewModels = _medias.Medias.ToList();
                RaisePropertyChanged(() => Medias);
                RaisePropertyChanged(() => HasMedias);
            }
        }


        public List<EltariaMediaViewModel> MediasViewModels
        {
            get
            {
                return _mediasViewModels;
            }
            set
            {
                SetProperty(ref _mediasViewModels, value);
            
            }
        }

        public bool IsImageVisible
        {
            get
            {
                return _isImageVisible;
            }
            set
            {
                SetProperty(ref _isImageVisible, value);
            }
        }

        public bool ShouldDisplayPlayer
        {
            get
            {
                return _shouldDisplayPlayer;
            }
            
            set
            {
                SetProperty(ref _shouldDisplayPlayer, value);
            }
        }

        public bool PostHasSocialActions
        {
            get
            {
                return _postHasSocialActions;
            }

            set
            {
                SetProperty(ref _postHasSocialActions, value);
            }
        }

        public int CommentsNumber
        {
            get { return _commentsNumber; }
            set { SetProperty(ref _commentsNumber, value); }
        }


        
        #endregion Properties

        #region Constructor

        protected PostDetailBase()
        {
            IsSchedulingEnabled = EltariaApp.Instance.CurrentCompanyParameters?.IsSchedulingEnabled ?? false;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// False when Medias is null or its list is null or empty.
        /// </summary>
        public bool HasMedias
        {
            get
            {
                var res = this.Medias;
                if (res == null)
                {
                    return false;
                }

                return res.Medias.Safe().Any();
            }
        }
        
        /// <summary>
        /// Returns null for null blocks. Otherwise it returns the same list instance, with the
        /// blocks changed in place. Found mentions are appended to the list the caller passes in.
        /// When mentions is null, a local list is created instead, and what it collects does not
        /// reach the caller.
        /// </summary>
        public List<PostDetailBlockViewModel> ParseMentions(List<PostDetailBlockViewModel> blocks, List<MentionInfos> mentions, bool noRichText = false)
        {
            if (blocks == null)
            {
                return null;
            }
            
            var mentionParser = new MentionParser();

            if (mentions == null)
            {
                mentions = new List<MentionInfos>();
            }

            // Loops over a copy of the list, so the list itself can be changed without breaking
            // the enumeration.
            foreach (var block in blocks.ToList())
            {
                string text = null;
                // Only RichText, Idea and Quote blocks carry text. Every other type keeps text
                // null and is skipped below, with its ParsedMentionString unchanged.
                switch (block.Type)
                {
                    case EltariaPostDetailBlockTypeSdo.RichText:
                        text = (block?.Block as EltariaPostDetailRichTextBlockSdo).Text;
                        break;

                    case EltariaPostDetailBlockTypeSdo.Idea:
                        text = (block?.Block as EltariaPostDetailIdeaBlockSdo).Idea;
                        break;

                    case EltariaPostDetailBlockTypeSdo.Quote:
                        text = (block?.Block as EltariaPostDetailQuoteBlockSdo).Quote;
                        break;
                }

                // Blank text is skipped without setting ParsedMentionString.
                if (string.IsNullOrWhiteSpace(text))
                {
                    continue;
                }
                // Non-breaking space entities become plain spaces before parsing. For example,
                // "Hi&nbsp;@x" is parsed as "Hi @x".
                text = text.Replace("&nbsp;", " ");

                MentionParsingResult mentionParsingResult;

                // The noRichText flag picks plain-text parsing; the default parses the text as
                // HTML for the detail view.
                if (noRichText)
                {
                    mentionParser.TryParseText(text, out mentionParsingResult);
                }
                else
                {
                    mentionParser.TryParseTextForHtmlDetail(text, out mentionParsingResult);
                }
                
                // AddRange does not remove duplicates, so a mention found in two blocks is added
                // twice.
                if (mentionParsingResult != null)
                {
                   block.ParsedMentionString = mentionParsingResult.ParsedString;
                   mentions.AddRange(mentionParsingResult.Mentions.ToList());
                }
                else
                {
                    // With no parse result, the block shows the text after the space replacement.
                    block.ParsedMentionString = text;
                    continue;
                }

            }
            return blocks;
        }

        /// <summary>
        /// Each subclass implements this for the given post id; nothing in this class calls it.
        /// </summary>
        protected abstract void CreateSocialActionButtonsViewModel(Guid postId);

        #endregion Methods
    }
}
