/*
 * Shows a choice screen for user content. It is given a choice type and whether a bookmark already
 * exists, and uses these to label its main button. It then closes with a UgcChoice result.
 * PrepareImpl has to run before any command does, because the bookmark command returns the
 * ChoiceType stored there. Each command closes this view model through NavigationService and
 * passes back a UgcChoiceNavigationResult.
 */
using MvvmCross.Commands;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.Bookmarks
{
    public class UgcChoicePostViewModel : BaseViewModel<UgcChoicePostViewModel.Navigation, UgcChoiceNavigationResult>
    {
        private bool _bookmarkAlreadyCreated;
        private string _bookmarkLabel = default!;
        private UgcChoice _choiceType;

        /// <summary>
        /// Each read of these command properties creates a new command object.
        /// </summary>
        public IMvxAsyncCommand BookmarkCommand => new MvxAsyncCommand(DoBookmark);
        public IMvxAsyncCommand PublishCommand => new MvxAsyncCommand(DoPublish);
        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(DoCancel);

        public bool BookmarkAlreadyCreated
        {
            get => _bookmarkAlreadyCreated;
            set => SetProperty(ref _bookmarkAlreadyCreated, value);
        }

        public string ChoiceLabel
        {
            get => _bookmarkLabel;
            set => SetProperty(ref _bookmarkLabel, value);
        }

        public UgcChoice ChoiceType
        {
            get => _choiceType;
            set => SetProperty(ref _choiceType, value);
        }

        public Navigation Nav { get; set; } = default!;
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;

            // BookmarkAlreadyCreated is copied before the switch because the Bookmark label
            // depends on it.
            this.BookmarkAlreadyCreated = parameter.BookmarkAlreadyCreated;
            this.ChoiceType = Nav.ChoiceType;

            switch (ChoiceType)
            {
                case UgcChoice.Bookmark:
                    // For example, Navigation(UgcChoice.Bookmark, true) gives the update label,
                    // and passing false gives the plain bookmark label.
                    this.ChoiceLabel = this.BookmarkAlreadyCreated ? BookmarksStrings.TxtUpdateBookmarkButtonLabel : BookmarksStrings.TxtBookmarkButtonLabel;
                    break;
                case UgcChoice.Draft:
                    this.ChoiceLabel = BookmarksStrings.TxtDraftButtonLabel;
                    break;
                // Any other choice type leaves ChoiceLabel unassigned.
                default:
                    break;
            }
        }

        /// <summary>
        /// Closes with the stored ChoiceType, so it reports whichever type was passed in during
        /// preparation.
        /// </summary>
        private Task DoBookmark() => NavigationService.Instance.Close<UgcChoiceNavigationResult>(this, new UgcChoiceNavigationResult(this.ChoiceType));

        private Task DoPublish() => NavigationService.Instance.Close<UgcChoiceNavigationResult>(this, new UgcChoiceNavigationResult(UgcChoice.PublishNow));

        private Task DoCancel() => NavigationService.Instance.Close<UgcChoiceNavigationResult>(this, new UgcChoiceNavigationResult(UgcChoice.Cancel));

        public class Navigation
        {
            public bool BookmarkAlreadyCreated { get; set; }
            public UgcChoice ChoiceType { get; set; }

            /// <summary>
            /// When bookmarkAlreadyCreated is left out it is false, so a Bookmark choice gets the
            /// plain bookmark label.
            /// </summary>
            public Navigation(UgcChoice choiceType, bool bookmarkAlreadyCreated = false)
            {
                ChoiceType = choiceType;
                BookmarkAlreadyCreated = bookmarkAlreadyCreated;
            }
        }
    }
}
