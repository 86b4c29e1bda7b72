/*
 * Contract for the dialogs and pickers of the share flow. Each method takes the view model that
 * asks for it as sender. It opens a cancel prompt, next-step options for a target and a source
 * network, a deletion confirmation, date, time and Yammer group pickers, or a social network
 * chooser.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Social;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.ViewModels.Share.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.Yammer;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;

namespace Eltaria.Mobile.Core.CrossPlugins.Navigation
{
    public interface IShareNavigationClient
    {
        void ShowCancelSharePopup(object sender);

        /// <summary>
        /// The two next-step methods differ only in their last flag: isAddToQueueVisible here,
        /// shouldDisplaySaveBtn for scheduled shares.
        /// </summary>
        void ShowShareNextSteps(ICustomizeShareViewModel sender, SocialNetworkNameSdo targetNetwork, SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn, bool isAddToQueueVisible);

        void ShowScheduledShareNextSteps(ICustomizeShareViewModel sender, SocialNetworkNameSdo targetNetwork, SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn, bool shouldDisplaySaveBtn);

        void ShowConfirmShareDeletion(ICustomizeShareViewModel sender);

        void ShowDatePicker(IDatePickerViewModel sender, DateTime initialDate);

        void ShowTimePicker(ITimePickerViewModel sender, TimeSpan initialTime);

        void ShowYammerGroupPicker(IYammerGroupPickerViewModel sender, List<YammerGroup> groups, YammerGroup initialGroup);

        void ShowSocialNetworkChooser(SocialActionButtonsViewModel sender);
    }
}
