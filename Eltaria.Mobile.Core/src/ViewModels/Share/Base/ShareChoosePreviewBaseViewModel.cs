/*
 * Base class for screens that let the user pick one of several share previews for a post.
 * PrepareImpl reads the previews from JSON and builds one view model per preview, in the same
 * order. Choosing a preview maps it back by its index and hands it to Share, which each subclass
 * implements for its network. The screen closes after a successful share.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels.Extensions;

namespace Eltaria.Mobile.Core.ViewModels.Share.Base
{
    /// <summary>
    /// Chooser of the preview shared to a network when the post offers several; each network's
    /// screen shares the chosen one its own way.
    /// </summary>
    public abstract class ShareChoosePreviewBaseViewModel<TNavigation> : BaseViewModel<TNavigation>
        where TNavigation : ShareChoosePreviewNavigation
    {
        /// <summary>
        /// The raw previews, in the same order as the view models in Previews. DoChoosePreview
        /// relies on this to go from a view model back to its preview.
        /// </summary>
        private List<PostSharePreview> _previews = new List<PostSharePreview>();
        private ObservableCollection<PostSharePreviewViewModel> _previewViewModels = new ObservableCollection<PostSharePreviewViewModel>();

        public TNavigation Nav { get; set; }

        public ObservableCollection<PostSharePreviewViewModel> Previews
        {
            get => _previewViewModels;
            set => SetProperty(ref _previewViewModels, value);
        }

        public IMvxAsyncCommand<PostSharePreviewViewModel> ChoosePreviewCommand => new MvxAsyncCommand<PostSharePreviewViewModel>(DoChoosePreview);

        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(Close);

        /// <summary>
        /// The previews come as the JSON of a PostSharePreview list.
        /// </summary>
        protected override void PrepareImpl(TNavigation parameter)
        {
            Nav = parameter;
            // A null JSON string is read as an empty array. A JSON "null" yields null, which also
            // becomes an empty list.
            _previews = JsonConvert.DeserializeObject<List<PostSharePreview>>(parameter.PreviewsAsJson ?? "[]") ?? new List<PostSharePreview>();
            // The view models are created in list order, so index i of Previews matches index i of
            // _previews.
            Previews = new ObservableCollection<PostSharePreviewViewModel>(_previews.Select(p => new PostSharePreviewViewModel(
                p.ImageUrl, p.Title, p.Description, p.Caption, p.IsPostAsYourOwn, p.PostSocContentId)));
        }

        /// <summary>
        /// The tapped view model is looked up by index. One that is not in Previews does nothing.
        /// Matching by index holds only while Previews is the collection built in PrepareImpl.
        /// </summary>
        private async Task DoChoosePreview(PostSharePreviewViewModel previewViewModel)
        {
            var index = Previews.IndexOf(previewViewModel);
            if (index < 0)
            {
                return;
            }

            var preview = _previews[index];
            try
            {
                IsBusy = true;
                // The screen closes only after Share succeeds. On failure the error is handled and
                // the screen stays open so another preview can be tried.
                await Share(Nav.PostId, preview);
                await Close();
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
            finally
            {
                // IsBusy is reset on every path, including failure.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Shares the chosen preview for the given post, in the way the subclass's network needs.
        /// </summary>
        protected abstract Task Share(Guid postId, PostSharePreview preview);
    }

    /// <summary>
    /// Carries the post id, the previews as JSON and the type of the screen that opened the
    /// chooser. ViewModelFromType is not read in this class.
    /// </summary>
    public class ShareChoosePreviewNavigation
    {
        public ShareChoosePreviewNavigation(Guid postId, string previewsAsJson, Type viewModelFromType)
        {
            PostId = postId;
            PreviewsAsJson = previewsAsJson;
            ViewModelFromType = viewModelFromType;
        }

        public Guid PostId { get; set; }

        public string PreviewsAsJson { get; set; }

        public Type ViewModelFromType { get; set; }
    }
}
