/*
 * Share screens call these methods to show Android popups and pickers, and none of them returns a
 * result. The messenger and navigation service are singletons, and the class keeps no state of its
 * own. Popup methods publish and return at once, so the caller's only link to what the user does
 * is the sender handed to each view model. The pickers instead await NavigationService and write
 * the chosen value back through the sender's SetDate or SetTime.
 */
using System;
using System.Collections.Generic;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Share;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages.Base;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.CrossPlugins.Navigation;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Share;
using Eltaria.Mobile.Core.ViewModels.Share.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;
using IDatePickerViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers.IDatePickerViewModel;
using ITimePickerViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers.ITimePickerViewModel;
using IYammerGroupPickerViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers.IYammerGroupPickerViewModel;
using Resource = Renlaro.Eltaria.Mobile.Droid.Resource;
namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Share
{
    /// <summary>
    /// Opens share popups by publishing ShowAndroidPopupRequest messages with a layout and a new
    /// view model. The date and time pickers go through navigation instead.
    /// </summary>
    public class ShareNavigationClient : IShareNavigationClient
    {
        public void ShowCancelSharePopup(object sender)
        {
            // The sender is both the message source and the view model's constructor argument.
            // Publish is not awaited, and nothing goes back to the caller.
            EltariaMvxMessenger.Instance.Publish(new ShowAndroidPopupRequest<CancelShareViewModel>(sender, Resource.Layout.popup_cancel_share, new CancelShareViewModel(sender)));
        }

        public void ShowShareNextSteps(ICustomizeShareViewModel sender, SocialNetworkNameSdo targetNetwork, SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn, bool isAddToQueueVisible)
        {
            // All four network and flag values go unchanged into the chooser view model. This
            // method only picks the layout and pairs it with the view model.
            EltariaMvxMessenger.Instance.Publish(new ShowAndroidPopupRequest<ShareNextStepsChooserViewModel>(sender, Resource.Layout.popup_share_next_steps, new ShareNextStepsChooserViewModel(sender, targetNetwork, sourceNetwork, isPostAsYourOwn, isAddToQueueVisible)));
        }

        public void ShowScheduledShareNextSteps(ICustomizeShareViewModel sender, SocialNetworkNameSdo targetNetwork, SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn, bool shouldDisplaySaveButton)
        {
            // Same shape as ShowShareNextSteps, but with its own layout and view model, and
            // shouldDisplaySaveButton in place of isAddToQueueVisible.
            EltariaMvxMessenger.Instance.Publish(new ShowAndroidPopupRequest<ScheduledShareNextStepsChooserViewModel>(sender, Resource.Layout.popup_scheduled_share_next_steps, new ScheduledShareNextStepsChooserViewModel(sender, targetNetwork, sourceNetwork, isPostAsYourOwn, shouldDisplaySaveButton)));
        }


        public void ShowConfirmShareDeletion(ICustomizeShareViewModel sender)
        {
            // Only the sender is passed, so the deletion view model works against the
            // customize-share screen that asked for it.
            EltariaMvxMessenger.Instance.Publish(new ShowAndroidPopupRequest<ShareDeletionViewModel>(sender, Resource.Layout.popup_confirm_share_deletion, new ShareDeletionViewModel(sender)));
        }

        /// <summary>
        /// async void: the picked date is handed to the sender and any exception is swallowed, so
        /// callers get no completion signal from this method.
        /// </summary>
        public async void ShowDatePicker(IDatePickerViewModel sender, DateTime initialDate)
        {
            try
            {
                // The type arguments are the picker view model, its navigation parameter type and
                // the result type. The await resumes only when the picker page closes.
                var returnObject = await NavigationService.Instance.Navigate< global::Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers.NewDatePickerViewModel, global::Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers.NewDatePickerViewModel.Navigation, global::Eltaria.Mobile.Core.Services.Navigation.NavigationResults.DateTimeResult >(new global::Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers.NewDatePickerViewModel
                .Navigation()
                {
                    // Only the date part is passed. The time of day is dropped.
                    InitialDate = initialDate.Date,
                    RootViewModel = sender
                });

                // A cancel closes with the default date: nothing is picked.
                if (returnObject != null && returnObject.Value != default)
                {
                    // This runs after the picker closes and only for a non-default date. An
                    // exception from SetDate lands in the empty catch below.
                    sender.SetDate(returnObject.Value);
                }
            }
            catch (Exception ex)
            {

            }
        }

        public async void ShowTimePicker(ITimePickerViewModel sender, TimeSpan initialTime)
        {
            // Any exception from navigation or from SetTime ends the method silently. As with the
            // date picker, callers get no signal.
            try
            {

                // Same pattern as the date picker, but the result type is TimeSpanResult.
                var returnObject = await NavigationService.Instance.Navigate< global::Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers.NewTimePickerViewModel, global::Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers.NewTimePickerViewModel.Navigation, global::Eltaria.Mobile.Core.Services.Navigation.NavigationResults.TimeSpanResult >(new global::Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers.NewTimePickerViewModel
                .Navigation()
                {
                    // The whole TimeSpan is passed through, with no trimming like the date picker
                    // applies.
                    InitialTime = initialTime,
                    RootViewModel = sender
                });

                // Only null is filtered here. A zero TimeSpan is still handed to SetTime, unlike
                // the date picker's check for a default value.
                if (returnObject != null)
                {
                    // SetTime is awaited inside the try block, so its failures are caught as well.
                    await sender.SetTime(returnObject.Value);
                }
            }
            catch(Exception ex)
            {

            }
        }

        /// <summary>
        /// The groups list and initialGroup are not passed to the view model.
        /// </summary>
        public void ShowYammerGroupPicker(IYammerGroupPickerViewModel sender, List<Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.Yammer.YammerGroup> groups, Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.Yammer.YammerGroup initialGroup)
        {
            // The picker view model is built from the sender alone.
            EltariaMvxMessenger.Instance.Publish(new ShowAndroidPopupRequest<YammerGroupPickerViewModel>(sender, Resource.Layout.popup_yammer_group_picker, new YammerGroupPickerViewModel(sender)));
        }

        /// <summary>
        /// Has no Android implementation, so the call does nothing.
        /// </summary>
        public void ShowSocialNetworkChooser(SocialActionButtonsViewModel sender)
        {
        }
    }
}
