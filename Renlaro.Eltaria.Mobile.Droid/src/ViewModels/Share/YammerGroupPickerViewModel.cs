/*
 * Lets the user pick a Yammer group on behalf of a parent implementing
 * IYammerGroupPickerViewModel. Selecting a group hands it to the parent, then publishes a
 * close-modal message carrying that parent.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.Yammer;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.Share
{
    public class YammerGroupPickerViewModel : BaseViewModel
    {
        /// <summary>
        /// Leaves Parent null; it must be assigned before a group is selected.
        /// </summary>
        public YammerGroupPickerViewModel()
        {

        }
        public YammerGroupPickerViewModel(IYammerGroupPickerViewModel parent)
        {
            Parent = parent;
        }

        #region Fields
        private IYammerGroupPickerViewModel _parent;
        #endregion
        #region Properties
        public IYammerGroupPickerViewModel Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
                RaisePropertyChanged(() => Parent);
            }
        }
        #endregion
        #region Commands

        public IMvxCommand SelectYammerGroupCommand
        {
            get
            {
                return new MvxCommand<YammerGroup>(SelectYammerGroup);
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// The parent receives the group before the close message is published, so it already holds
        /// the choice when that message goes out.
        /// </summary>
        private void SelectYammerGroup(YammerGroup group)
        {
            Parent.SetGroup(group);
            EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(_parent), false);
        }
        #endregion
    }
}
