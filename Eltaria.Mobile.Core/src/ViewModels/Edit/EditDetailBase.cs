using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Ugc;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.WebAPI.Enums.Admin;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Client.Sdk.Exceptions;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Admin;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent.Comments;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.Base;
using Eltaria.Mobile.Client.Sdk;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Services.Browser;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Edit.Results;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Post.Results;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.DataObject.Media.MediaAccess;

namespace Eltaria.Mobile.Core.ViewModels.Edit
{
    /// <summary>
    /// Base screen model for reviewing a submitted post. It handles refusing it, publishing it with
    /// channels, categories and dates, opening its media, and reporting the outcome as an
    /// EditPostResult.
    /// </summary>
    public abstract class EditDetailBase : PostDetailBase, IUgcAdminViewModel,
        IUgcAdminPostParentViewModel,
        IMvxViewModelResult<EditPostResult>
    {
        private EltariaPostSdo _post;
        private EltariaPostSdo _canPublish;
        private string _detailText;
        private PostPublicationInfosSdo _updatedPublicationInfos;
        private bool _shouldNotifyUsers;
        private DateTime _beginDate;
        private DateTime _endDate;
        private bool _isInitializing;
        private bool _isChannelRequired;
        private bool _isEdito;
        private bool _isPublishing;
        /// <summary>
        /// Channels starts as an empty list, while Categories stays null until assigned.
        /// </summary>
        private ICollection<ChannelSdo> _channels = new List<ChannelSdo>();
        private ICollection<CategoryLightSdo> _categories;

        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        /// <summary>
        /// Each read of a command property builds a new command instance.
        /// </summary>
        public IMvxAsyncCommand ShowRefuseCommand =>
            new MvxAsyncCommand(DoShowRefuse);

        public IMvxAsyncCommand<string> RefuseCommand =>
            new MvxAsyncCommand<string>(DoRefuse);

        public IMvxAsyncCommand<Dictionary<string, IEnumerable<Guid>>>
            ValidateCommand => new MvxAsyncCommand<
                Dictionary<string, IEnumerable<Guid>>>(
                DoValidate);

        public IMvxAsyncCommand BackCommand =>
            new MvxAsyncCommand(DoBack);

        public IMvxAsyncCommand ShowConfirmValidationCommand =>
            new MvxAsyncCommand(ShowConfirmValidation);

        public IMvxAsyncCommand ShowMediaGalleryCommand =>
            new MvxAsyncCommand(ShowMediaGallery);

        public string ChannelsLabel =>
            EmbeddedResources.Admin.AdminContentChannelsLabel;

        public string CategoriesLabel =>
            EmbeddedResources.Admin.AdminContentCategoriesLabel;

        /// <summary>
        /// The channel ids are materialized into a list. PostCategoryIds stays deferred and
        /// re-reads Post.CategoryList on every enumeration.
        /// </summary>
        public IEnumerable<Guid> PostChannelIds =>
            Post.Channels.Select(c => c.Key).ToList();

        public IEnumerable<Guid> PostCategoryIds => Post.CategoryList.Select(c => c.Id);
        public IEnumerable<string> ChannelsNames => Post.Channels.Select(c => c.Value).ToList();

        /// <summary>
        /// The begin date is required (MinValue means unset). The end date is either unset or later
        /// than both now and the begin date. Example: begin 10:00 with end 09:00 gives false, and
        /// begin 10:00 with end unset gives true.
        /// </summary>
        public bool CanSend => BeginDate != DateTime.MinValue &&
                               (EndDate == DateTime.MinValue ||
                                (EndDate != DateTime.MinValue
                                 && EndDate > DateTime.Now &&
                                 EndDate > BeginDate));

        public bool IsAddChannelButtonVisible => Channels.Count > 0;

        public bool IsAddCategoryButtonVisible =>
            Categories.Safe().Count() > 0;

        public EltariaPostSdo Post
        {
            get => _post;
            set
            {
                SetProperty(ref _post, value);
                // ChannelsNames is derived from Post, so it is raised whenever Post changes.
                RaisePropertyChanged(() => ChannelsNames);
            }
        }

        public EltariaPostSdo CanPublish
        {
            get => _canPublish;
            set
            {
                _canPublish = value;
                RaisePropertyChanged(() => CanPublish);
            }
        }

        public string DetailText
        {
            get => _detailText;
            set => SetProperty(ref _detailText, value);
        }

        public PostPublicationInfosSdo UpdatedPublicationInfos
        {
            get => _updatedPublicationInfos;
            set
            {
                _updatedPublicationInfos = value;
                RaisePropertyChanged(() => UpdatedPublicationInfos);
            }
        }

        public bool ShouldNotifyUsers
        {
            get => _shouldNotifyUsers;
            set
            {
                _shouldNotifyUsers = value;
                RaisePropertyChanged(() => ShouldNotifyUsers);
            }
        }

        /// <summary>
        /// Setting either date re-raises its label and CanSend, since both derive from it.
        /// </summary>
        public DateTime BeginDate
        {
            get => _beginDate;
            set
            {
                _beginDate = value;
                RaisePropertyChanged(() => BeginDate);
                RaisePropertyChanged(() => BeginDateLabel);
                RaisePropertyChanged(() => CanSend);
            }
        }

        public DateTime EndDate
        {
            get => _endDate;
            set
            {
                _endDate = value;
                RaisePropertyChanged(() => EndDate);
                RaisePropertyChanged(() => EndDateLabel);
                RaisePropertyChanged(() => CanSend);
            }
        }

        /// <summary>
        /// MinValue stands for "not chosen" and shows a placeholder. A chosen date uses the
        /// culture's short date and time format.
        /// </summary>
        public string BeginDateLabel => BeginDate == DateTime.MinValue
            ? string.Format(
                WriteContentStrings.TxtUgcBeginDateLabel,
                "...")
            : BeginDate.ToString("g");

        public string EndDateLabel => EndDate == DateTime.MinValue
            ? EmbeddedResources.Admin.AddEndDateLabel
            : EndDate.ToString("g");

        public bool IsInitializing
        {
            get => _isInitializing;
            set
            {
                _isInitializing = value;
                RaisePropertyChanged(() => IsInitializing);
            }
        }

        public bool IsChannelRequired
        {
            get => _isChannelRequired;
            set
            {
                _isChannelRequired = value;
                RaisePropertyChanged(() => IsChannelRequired);
            }
        }

        public bool IsEdito
        {
            get => _isEdito;
            set
            {
                _isEdito = value;
                RaisePropertyChanged(() => IsEdito);
            }
        }

        public bool IsPublishing
        {
            get => _isPublishing;
            set
            {
                _isPublishing = value;
                RaisePropertyChanged(() => IsPublishing);
            }
        }

        public ICollection<ChannelSdo> Channels
        {
            get => _channels;
            set
            {
                _channels = value;
                RaisePropertyChanged(() => Channels);
                RaisePropertyChanged(() => IsAddChannelButtonVisible);
            }
        }

        public ICollection<CategoryLightSdo> Categories
        {
            get => _categories;
            set
            {
                _categories = value;
                RaisePropertyChanged(() => Categories);
                RaisePropertyChanged(() => IsAddCategoryButtonVisible);
                RaisePropertyChanged(() => CanPublish);
            }
        }

        private async Task DoRefuse(string reason)
        {
            try
            {
                var result = await UgcService.Instance.RefuseUgcAsync(new RefuseUgcRequest
                { Reason = reason, PostId = Post.Id });

                // A false result leaves this screen as it is. Only on success does it navigate
                // back to the admin content list and publish the post id for removal.
                if (result)
                {
                    await GoBackTo(typeof(AdminContentViewModel));
                    EltariaMvxMessenger.Instance.Publish(
                        new DeletePostFromAdminList(this)
                        { PostId = Post.Id });
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        private async Task DoShowRefuse()
        {
            var result = await NavigationService.Instance.Navigate<
                AdminContentRefuseViewModel,
                AdminContentRefuseViewModel.Navigation,
                AdminContentActionResult>(new
                AdminContentRefuseViewModel.Navigation(this));

            // A null result or any state other than Refused leaves this screen open.
            if (result?.State == AdminContentActionState.Refused)
            {
                await NavigationService.Instance.Close(this, new EditPostResult(Post.Id, result.State));
            }
        }

        private async Task DoValidate(
            Dictionary<string, IEnumerable<Guid>> channelsAndCategoriesIds)
        {
            try
            {
                IsLoading = true;
                // Dates are sent in UTC. An unset end date (MinValue) is sent as null rather than
                // converted.
                UpdatedPublicationInfos = new PostPublicationInfosSdo
                {
                    NotifyUsers = ShouldNotifyUsers,
                    PublicationDate = BeginDate.ToUniversalTime(),
                    EndDate = EndDate == DateTime.MinValue
                        ? null
                        : EndDate.ToUniversalTime()
                };

                // The dictionary must hold both "channelsIds" and "categoriesIds" keys. A missing
                // key throws KeyNotFoundException, which the catch below handles.
                var result = await UgcService.Instance.ValidateUgcAsync(new ValidateUgcRequest
                {
                    PostId = Post.Id,
                    CategorieIdsList = channelsAndCategoriesIds[
                        "categoriesIds"].Safe().ToList(),
                    ChannelIdsList = channelsAndCategoriesIds["channelsIds"].Safe().ToList(),
                    PublicationInfos = UpdatedPublicationInfos
                });

                // When the service rejects validation, the screen stays open and only the loading
                // state is cleared.
                if (!result)
                {
                    IsLoading = false;
                    this.IsBusy(false);
                    return;
                }
                // The admin-list message is published only after the service accepts the post and
                // this screen has closed with a Published result.
                await NavigationService.Instance.Close(this, new EditPostResult(Post.Id, AdminContentActionState.Published));
                EltariaMvxMessenger.Instance.Publish(
                    new DeletePostFromAdminList(this)
                    { PostId = Post.Id });
                IsLoading = false;
                this.IsBusy(false);
            }
            catch (Exception ex)
            {
                IsLoading = false;
                ManageViewModelException(ex);
            }
        }

        public virtual async Task ShowConfirmValidation()
        {
            // IsLoading doubles as a re-entrancy guard, so a repeated tap while checks run is
            // ignored.
            if (IsLoading) return;
            IsLoading = true;
            try
            {
                var info = await UserService.Instance.GetCreateContentInfos(CancellationToken,
                    GetRequestReturnMode.Both);

                // Moderation checks run only when the content info was obtained and has moderation
                // enabled. A null info goes straight to the publish screen.
                if (info != null && info.UgcModerationEnabled)
                {
                    var isValid = await ModerationHelper.CheckModerationPost(Post);

                    if (!isValid)
                    {
                        IsLoading = false;
                        return;
                    }
                }

                // Loading is cleared before awaiting the publish screen, because this await lasts
                // until that screen closes. The finally clears it again on every path.
                IsLoading = false;
                var result = await NavigationService.Instance.Navigate<
                    AdminContentPublishViewModel,
                    AdminContentPublishViewModel.Navigation,
                    AdminContentActionResult>(new
                    AdminContentPublishViewModel.Navigation(this, Post.PublicationDate, Post.EndDate,
                        Post.ToCreateContentUgcTypeSdo()));

                // Only a Published result closes this screen. Any other outcome keeps it open.
                if (result?.State == AdminContentActionState.Published)
                {
                    await NavigationService.Instance.Close(this, new EditPostResult(Post.Id, result.State));
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        private async Task ShowMediaGallery()
        {
            // A post with no media never opens the gallery.
            if (!Post.MediaList.Safe().Any())
            {
                return;
            }

            // The gallery opens on the first item. Sharing is offered only when the post is
            // shareable.
            await NavigationService.Instance.Navigate<
                MediaGalleryViewModel,
                MediaGalleryViewModel.Navigation>(new
                MediaGalleryViewModel.Navigation(
                    Medias.Medias,
                    new MediaGalleryParametersBuilder()
                        .FullScreen(true)
                        .ShowDownloadButton(true)
                        .ShowShareButton(Post.IsShareable)
                        .InitialIndex(0)
                        .Build()));
        }

        private async Task DoBack()
        {
            // With no post there is no id to report, so the screen closes without a result.
            if (Post == null)
            {
                await NavigationService.Instance.Close(this);
                return;
            }
            // Any other back navigation reports Canceled along with the post id.
            await NavigationService.Instance.Close(this, new EditPostResult(Post.Id, AdminContentActionState.Canceled));
        }
    }

    /// <summary>
    /// Preparation is delegated to PrepareImpl, which each derived screen supplies.
    /// </summary>
    public abstract class EditDetailBase<TParam> : EditDetailBase, IMvxViewModel<TParam>
        where TParam : class
    {
        protected abstract void PrepareImpl(TParam parameter);

        public void Prepare(TParam parameter)
        {
            PrepareImpl(parameter);
        }
    }

    public abstract class EditDetailBase<TParam, TResult>
        : EditDetailBase, IMvxViewModel<TParam, TResult>, IMvxViewModelResult<TResult>, IMvxViewModel<TParam>
        where TParam : class
    {
        /// <summary>
        /// This hides the base property with `new`, so code holding an EditDetailBase reference
        /// reads and writes a separate completion source.
        /// </summary>
        public new TaskCompletionSource<object> CloseCompletionSource { get; set; }

        protected abstract void PrepareImpl(TParam parameter);

        public void Prepare(TParam parameter)
        {
            PrepareImpl(parameter);
        }
    }
}
