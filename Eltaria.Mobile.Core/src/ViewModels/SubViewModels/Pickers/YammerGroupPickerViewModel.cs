/*
 * Lets the user pick one Yammer group in a modal and reports the choice back to the root view
 * model given at construction. Confirm hands the selected Group to the root's SetGroup and then
 * publishes a CloseModalMessage for that root, while Cancel publishes only the close message.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.Yammer;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.EmbeddedResources;
using System.Collections.Generic;


namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers
{
    public class YammerGroupPickerViewModel : MvxViewModel
    {


        #region private members
        private YammerGroup _group;
        private readonly IYammerGroupPickerViewModel _rootViewModel;
        private List<YammerGroup> _groups;
        #endregion

        #region props
        /// <summary>
        /// Both commands are rebuilt on every read of their property.
        /// </summary>
        public IMvxCommand CancelCommand => new MvxCommand(DoCancel);

        public IMvxCommand ConfirmCommand => new MvxCommand(DoConfirm);

        public string CancelButtonLabel => EmbeddedResources.Share.DatePickerCancelButtonLabel;

        public string ConfirmButtonLabel => EmbeddedResources.Share.DatePickerConfirmButtonLabel;

        /// <summary>
        /// Starts as the initial group and is passed back only on confirm; changes made before
        /// cancelling never reach the root.
        /// </summary>
        public YammerGroup Group
        {
            get => _group;
            set => SetProperty(ref _group, value);
        }

        public List<YammerGroup> Groups
        {
            get => _groups;
            set => SetProperty(ref _groups, value);
        }

        #endregion

        #region ctor

        public YammerGroupPickerViewModel(IYammerGroupPickerViewModel rootViewModel,
            List<YammerGroup> groups, YammerGroup initialGroup)
        {
            _rootViewModel = rootViewModel;
            Group = initialGroup;
            Groups = groups;
        }
        #endregion

        #region private methods
        private void DoCancel()
        {
            EltariaMvxMessenger.Instance.Publish(
                new CloseModalMessage(_rootViewModel));
        }

        private void DoConfirm()
        {
            // The choice is handed to the root before the close message is published.
            _rootViewModel.SetGroup(Group);

            EltariaMvxMessenger.Instance.Publish(
                new CloseModalMessage(_rootViewModel));
        }
        #endregion
    }
}
