/*
 * Holds the offered medias and the current pick, checks the pick's size against the bounds carried
 * by the Navigation parameter, and closes with the pick sorted by each media's Order. PrepareImpl
 * takes both lists from the parameter. SelectedMedias is replaced as a whole, and that replacement
 * is what refreshes CanValidate.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Upload
{
    /// <summary>
    /// Picker of the post's medias to share with it, between a minimum and a maximum count. It
    /// closes with the picked medias in their pick order, or null when left.
    /// </summary>
    public class MultiMediaImagePickerViewModel : BaseViewModel<MultiMediaImagePickerViewModel.Navigation, List<UploadImageViewModel>>
    {
        private List<UploadImageViewModel> _availableMedias = new List<UploadImageViewModel>();
        private List<UploadImageViewModel> _selectedMedias = new List<UploadImageViewModel>();

        /// <summary>
        /// Null until PrepareImpl runs; until then the bounds fall back to 0 and int.MaxValue.
        /// </summary>
        public Navigation Nav { get; set; }

        public List<UploadImageViewModel> AvailableMedias
        {
            get => _availableMedias;
            set => SetProperty(ref _availableMedias, value);
        }

        public List<UploadImageViewModel> SelectedMedias
        {
            get => _selectedMedias;
            set
            {
                SetProperty(ref _selectedMedias, value);
                // CanValidate is derived from this list, so it is raised here; adding or removing
                // items inside the same list raises nothing.
                RaisePropertyChanged(() => CanValidate);
            }
        }

        public int MinMedias => Nav?.MinMediaCount ?? 0;

        public int MaxMedias => Nav?.MaxMediaCount ?? int.MaxValue;

        /// <summary>
        /// The pick is accepted when its count lies between the minimum and the maximum.
        /// </summary>
        public bool CanValidate => SelectedMedias.Safe().Count() >= MinMedias && SelectedMedias.Safe().Count() <= MaxMedias;

        public IMvxAsyncCommand MediasSelectedCommand => new MvxAsyncCommand(DoMediasSelected);

        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(() => NavigationService.Instance.Close<List<UploadImageViewModel>>(this, null));

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
            AvailableMedias = parameter.AvailableImages.Safe().ToList();
            SelectedMedias = parameter.SelectedViews.Safe().ToList();
        }

        private Task DoMediasSelected()
        {
            // With minimum 1 and maximum 3, a pick of zero or four medias leaves the picker open,
            // and a pick of two closes it.
            if (!CanValidate)
            {
                return Task.CompletedTask;
            }

            // Sorted by each media's Order value; OrderBy is stable, so medias with equal values
            // keep their list order.
            return NavigationService.Instance.Close(this, SelectedMedias.Safe().OrderBy(m => m.Order).ToList());
        }

        public class Navigation
        {
            /// <summary>
            /// The defaults give no lower bound and no upper bound below int.MaxValue.
            /// </summary>
            public Navigation(List<UploadImageViewModel> availableImages, List<UploadImageViewModel> selectedViews = null, int minMediaCount = 0, int maxMediaCount = int.MaxValue)
            {
                AvailableImages = availableImages;
                SelectedViews = selectedViews;
                MinMediaCount = minMediaCount;
                MaxMediaCount = maxMediaCount;
            }

            /// <summary>
            /// This overload takes the maximum before the minimum and forwards them in the main
            /// constructor's minimum-then-maximum order, so (images, 5, 1) gives minimum 1 and
            /// maximum 5.
            /// </summary>
            public Navigation(List<UploadImageViewModel> availableImages, int maxNumberOfSelection, int minNumberOfSelection, List<UploadImageViewModel> selectedViews = null)
                : this(availableImages, selectedViews, minNumberOfSelection, maxNumberOfSelection)
            {
            }

            public List<UploadImageViewModel> AvailableImages { get; set; }

            public List<UploadImageViewModel> SelectedViews { get; set; }

            public int MinMediaCount { get; set; }

            public int MaxMediaCount { get; set; }
        }
    }
}
