using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Ugc;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.PostCategory;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.EmbeddedResources;
using MvvmCross.Commands;

#nullable enable

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;

public class AdminContentPostViewModel : BaseViewModel, IUgcAdminViewModel, IUgcAdminPostParentViewModel
{
    /// <summary>
    /// Each read of these properties builds a new command instance.
    /// </summary>
    public IMvxAsyncCommand<string> RefuseCommand => new MvxAsyncCommand<string>(DoQuickRefuse);
    public IMvxAsyncCommand<Dictionary<string, IEnumerable<Guid>>> ValidateCommand => new MvxAsyncCommand<Dictionary<string, IEnumerable<Guid>>>(DoQuickValidate);
    public IMvxAsyncCommand ShowRefuseCommand => new MvxAsyncCommand(DoShowRefuse);
    public IMvxAsyncCommand ShowConfirmValidationCommand => new MvxAsyncCommand(DoShowConfirmValidation);
    public IMvxAsyncCommand ShowMediaGalleryCommand => new MvxAsyncCommand(DoShowMediaGallery);

    public string MainImageUrl => Post.GetImageUrl(MediaSize.Medium);
    /// <summary>
    /// ToList snapshots the ids, so later changes to Post.Channels are not seen until Post is set
    /// again.
    /// </summary>
    public IEnumerable<Guid> PostChannelIds => Post.Channels.Select(c => c.Key).ToList();
    public IEnumerable<Guid> PostCategoryIds => Post.CategoryList.Select(c => c.Id).ToList();
    public IEnumerable<string> ChannelsNames => Post.Channels.Select(c => c.Value).ToList();
    public string ChannelsLabel => EmbeddedResources.Admin.AdminContentChannelsLabel;
    public string CategoriesLabel => EmbeddedResources.Admin.AdminContentCategoriesLabel;

    public EltariaPostSdo Post
    {
        get => _post;
        set
        {
            // The dependent getters read Post, so they are raised again here. Without that, bound
            // views would keep showing the previous post's image, channels and categories.
            SetProperty(ref _post, value);
            RaisePropertyChanged(() => MainImageUrl);
            RaisePropertyChanged(() => PostChannelIds);
            RaisePropertyChanged(() => PostCategoryIds);
            RaisePropertyChanged(() => ChannelsNames);
        }
    }

    private EltariaPostSdo _post;

    public AdminContentViewModel ParentViewModel
    {
        get => _parentViewModel;
        set => SetProperty(ref _parentViewModel, value);
    }

    private AdminContentViewModel _parentViewModel;

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    private string _title;

    public string WallText
    {
        get => _wallText;
        set => SetProperty(ref _wallText, value);
    }

    private string _wallText;

    public string SubmissionHour
    {
        get => _submissionHour;
        set => SetProperty(ref _submissionHour, value);
    }

    private string _submissionHour;

    public EltariaMediaListViewModel Medias
    {
        get => _medias;
        set => SetProperty(ref _medias, value);
    }

    private EltariaMediaListViewModel _medias;

    public PostPublicationInfosSdo UpdatedPublicationInfos
    {
        get => _updatedPublicationInfos;
        set => SetProperty(ref _updatedPublicationInfos, value);
    }

    private PostPublicationInfosSdo _updatedPublicationInfos;

    public bool ShouldDisplayMediaCount
    {
        get => _shouldDisplayMediaCount;
        set => SetProperty(ref _shouldDisplayMediaCount, value);
    }

    private bool _shouldDisplayMediaCount;

    public bool ShouldDisplayMediaIcon
    {
        get => _shouldDisplayMediaIcon;
        set => SetProperty(ref _shouldDisplayMediaIcon, value);
    }

    private bool _shouldDisplayMediaIcon;

    public bool IsImageVisible
    {
        get => _isImageVisible;
        set => SetProperty(ref _isImageVisible, value);
    }

    private bool _isImageVisible;

    public bool ShouldDisplayVideoIcon
    {
        get => _shouldDisplayVideoIcon;
        set => SetProperty(ref _shouldDisplayVideoIcon, value);
    }

    private bool _shouldDisplayVideoIcon;

    public PostSocSubtypeSdo? SubType
    {
        get => _subType;
        set => SetProperty(ref _subType, value);
    }

    private PostSocSubtypeSdo? _subType;

    public PostSocStateSdo State
    {
        get => _state;
        set => SetProperty(ref _state, value);
    }

    private PostSocStateSdo _state;

    public DateTime Date
    {
        get => _date;
        set => SetProperty(ref _date, value);
    }

    private DateTime _date;

    public AdminContentPostViewModel(EltariaPostSdo post, AdminContentViewModel parent)
    {
        if (post.MediaList != null)
        {
            // A native video takes precedence over an embedded one. Both fall back to the medium
            // image URL.
            if (post.HasNativeVideo())
            {
                Medias = post.MediaList.Safe().ToMediaListViewModel(post.NativeMediaPlayers, post.GetImageUrl(MediaSize.Medium), MediaSize.Medium);
            }
            else if (post.HasEmbeddedVideo())
            {
                Medias = post.MediaList.Safe().ToMediaListViewModel(post.EmbedMediaPlayers, post.GetImageUrl(MediaSize.Medium), MediaSize.Medium);
            }
            else
            {
                Medias = post.MediaList.Safe().ToMediaListViewModel(post.GetImageUrl(MediaSize.Medium), MediaSize.Medium);
            }

            ShouldDisplayMediaCount = Medias.RemainingCount > 0;
            // With a media list, the video icon is only ever turned on for Android, and only when
            // a video item was built. Elsewhere it keeps its default of false.
            if (EltariaApp.Instance.CurrentDevice.IsDroid && Medias.Medias.OfType<EltariaMediaVideoViewModel>().Any())
            {
                ShouldDisplayVideoIcon = post.IsMedia;
            }
            // An empty but non-null media list also hides the image.
            IsImageVisible = Medias.Medias.Count != 0;
        }
        else
        {
            IsImageVisible = false;
            // Without a media list, the icon depends only on IsMedia, on every platform.
            ShouldDisplayVideoIcon = post.IsMedia;
        }

        Post = post;
        // CreateAt is converted to local time. The "t" format is the current culture's short time,
        // such as "14:05" or "2:05 PM".
        Date = post.CreateAt.ToLocalTime();
        SubmissionHour = post.CreateAt.ToLocalTime().ToString("t");
        ParentViewModel = parent;
        Title = post.WallTitle();
        WallText = post.WallText();
        // Medias is null when the post has no media list. The lifted comparison then yields false,
        // so the count is hidden instead of throwing.
        ShouldDisplayMediaCount = Medias?.RemainingCount > 0;
        VideoPlayerParams = parent.VideoPlayerParams;
        SubType = post.PostSocSubType;
        // Every post shown here starts as Proposed, whatever state the post object carries.
        State = PostSocStateSdo.proposed;
    }

    private Task DoQuickRefuse(string reason)
    {
        return ParentViewModel.RefuseRequestCommand.ExecuteAsync(new RefuseUgcRequest()
        {
            Reason = reason,
            PostId = Post.Id
        });
    }

    private Task DoQuickValidate(Dictionary<string, IEnumerable<Guid>> channelsAndCategoriesIds)
    {
        // The parent gets the edited publication infos before the request runs.
        ParentViewModel.UpdatedPublicationInfos = UpdatedPublicationInfos;
        return ParentViewModel.ValidateRequestCommand.ExecuteAsync(new ValidateUgcRequest()
        {
            PostId = Post.Id,
            CategorieIdsList = channelsAndCategoriesIds["categoriesIds"].Safe().ToList(),
            ChannelIdsList = channelsAndCategoriesIds["channelsIds"].Safe().ToList(),
            PublicationInfos = UpdatedPublicationInfos
        });
    }

    private Task DoShowRefuse()
    {
        return NavigationService.Instance.Navigate<AdminContentRefuseViewModel, AdminContentRefuseViewModel.Navigation, AdminContentActionResult>(
            new AdminContentRefuseViewModel.Navigation(this)
        );
    }

    private async Task DoShowConfirmValidation()
    {
        // A null result, or any state other than Published, leaves the post in the parent list.
        // Only a confirmed publication removes it.
        if ((await NavigationService.Instance.Navigate<AdminContentPublishViewModel, AdminContentPublishViewModel.Navigation, AdminContentActionResult>(
                new AdminContentPublishViewModel.Navigation(this, Post.PublicationDate, Post.EndDate, Post.ToCreateContentUgcTypeSdo()))
            )?.State == AdminContentActionState.Published)
        {
            ParentViewModel.RemovePostFromList(Post.Id);
        }
    }

    private Task DoShowMediaGallery()
    {
        // Stops here when the post has no media. When MediaList is null the constructor never sets
        // Medias, so without this guard Medias.Medias below would throw.
        if (!Post.MediaList.Safe().Any())
        {
            return Task.CompletedTask;
        }
        return NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation>(
            new MediaGalleryViewModel.Navigation(
                Medias.Medias, 
                new MediaGalleryParametersBuilder()
                    .FullScreenOnly(true)
                    .ShowDownloadButton(false)
                    .ShowShareButton(Post.IsShareable)
                    .InitialIndex(0)
                    .Build()
            )
        );
    }

    public void UpdatePostList(Guid postId)
    {
        ParentViewModel.RemovePostFromList(postId);
    }
}
