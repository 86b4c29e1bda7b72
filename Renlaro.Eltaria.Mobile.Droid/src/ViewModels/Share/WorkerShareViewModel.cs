using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Share;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.Share
{
    /// <summary>
    /// Home block holding the items of the share section, tagged Share so the block list can
    /// tell its type.
    /// </summary>
    public class WorkerShareViewModel : MoblockViewModel
    {
        public WorkerShareViewModel()
            : base(MoblockViewModelType.Share)
        {
        }

        #region Fields
        private MvxObservableCollection<ShareWorkerItemViewModel> _shareWorkerItems;
        private bool _hasLive;
        #endregion

        #region Properties
        public MvxObservableCollection<ShareWorkerItemViewModel> ShareWorkerItems
        {
            get { return _shareWorkerItems; }
            // SetProperty only raises a change when a different collection is assigned, not on
            // edits to its items.
            set { SetProperty(ref _shareWorkerItems, value); }
        }

        public bool HasLive
        {
            get { return _hasLive; }
            set { SetProperty(ref _hasLive, value); }
        }
        #endregion
    }
}
