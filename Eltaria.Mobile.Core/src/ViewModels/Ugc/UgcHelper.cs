/*
 * Static helpers for user-generated content screens. ChooseUgcToCreate awaits the content-type
 * chooser and then, depending on the picked action, opens a creation screen or the image gallery
 * with limits from the current company parameters. ShowDateTimePickers chains the date picker and,
 * unless only a date is wanted, the time picker into one DateTime. The remaining helpers show the
 * content-limit toast and check a start/end date pair.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.CrossPlugins;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.Kudos;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.Core.ViewModels.Ugc.Idea;
using Eltaria.Mobile.Core.ViewModels.Ugc.Link;
using Eltaria.Mobile.Core.ViewModels.Ugc.QuickPoll;
using Eltaria.Mobile.Core.ViewModels.UserPublishing;
using Eltaria.Mobile.Core.ViewModels.UserRequest;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Ugc
{
    public class UgcHelper
    {
        public static async Task<bool> ChooseUgcToCreate(CreateContentInfosSdo createContext)
        {
            // Starts as the image upload limit; on iOS the Pictures case keeps this value because
            // only the Android branch replaces it.
            int? maxSize = EltariaApp.Instance.CurrentCompanyParameters?.FeaturesConfigurations?.MobileImageMaxUploadSize;
            EltariaActionTypeResult result = await NavigationService.Instance.Navigate<UgcChooserViewModel, UgcChooserViewModel.Navigation, EltariaActionTypeResult>(new UgcChooserViewModel.Navigation(createContext));

            // A null result means the chooser closed without a choice, so nothing was started.
            if (result == null)
            {
                return false;
            }

            // Idea, Link and Network return true; every other handled action, and any unhandled
            // one, falls through to the final false even when a screen or gallery was opened.
            switch (result.Value)
            {
                case EltariaActionType.Idea:
                    await ((IMvxNavigationService)NavigationService.Instance).Navigate<ShareIdeaStep1ViewModel, ShareIdeaStep1ViewModel.Navigation>(new ShareIdeaStep1ViewModel.Navigation(typeof(HomeViewModel), null));
                    return true;

                case EltariaActionType.TakePicture:
                    maxSize = EltariaApp.Instance.CurrentCompanyParameters?.FeaturesConfigurations?.MobileImageMaxUploadSize;
                    // Reading maxSize.Value needs the configured limit to be present.
                    XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(HomeViewModel), true, true, false, maxSize.Value);
                    break;

                case EltariaActionType.Pictures:
                    // Video is offered only on Android and only when the context asks for UGC
                    // video.
                    bool canSelectVideo = createContext?.DisplayUgcVideo == true && EltariaApp.Instance.CurrentDevice.IsDroid;
                    // Pictures are offered on Android and on iOS below 14, so on iOS 14 and later
                    // both flags are false.
                    bool canSelectPicture =  (EltariaApp.Instance.CurrentDevice.IsIos && !EltariaApp.Instance.CurrentDevice.IsMinimumIOS14) || EltariaApp.Instance.CurrentDevice.IsDroid;
                    if (EltariaApp.Instance.CurrentDevice.IsDroid)
                    {
                        // With video selectable the video limit applies; otherwise the image limit
                        // is read again.
                        maxSize = canSelectVideo ? EltariaApp.Instance.CurrentCompanyParameters?.FeaturesConfigurations?.MobileVideoMaxUploadSize : EltariaApp.Instance.CurrentCompanyParameters?.FeaturesConfigurations?.MobileImageMaxUploadSize;
                    }
                    XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(HomeViewModel), true, canSelectPicture, canSelectVideo, maxSize.Value);
                    break;

                case EltariaActionType.Video:
                    maxSize = EltariaApp.Instance.CurrentCompanyParameters?.FeaturesConfigurations?.MobileVideoMaxUploadSize;
                    XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(HomeViewModel), false, EltariaApp.Instance.CurrentDevice.IsDroid, true, maxSize.Value);
                    break;

                case EltariaActionType.Link:
                    await ((IMvxNavigationService)NavigationService.Instance).Navigate<LinkChooserViewModel, LinkChooserViewModel.Navigation>(
                        new LinkChooserViewModel.Navigation(typeof(HomeViewModel)));
                    return true;

                case EltariaActionType.Network:
                    return true;

                case EltariaActionType.Kudos:
                    await ((IMvxNavigationService)NavigationService.Instance).Navigate<KudosSelectionViewModel>();
                    break;
                
                case EltariaActionType.UserRequest:
                    await ((IMvxNavigationService)NavigationService.Instance).Navigate<UserRequestCreationViewModel>();
                    break;
                
                case EltariaActionType.QuickPoll:
                    await ((IMvxNavigationService)NavigationService.Instance).Navigate<ShareQuickPollStep1ViewModel, ShareQuickPollStep1ViewModel.Navigation>(new ShareQuickPollStep1ViewModel.Navigation(typeof(HomeViewModel), null));
                    break;
            }

            return false;
        }

        /// <summary>
        /// Returns default(DateTime) if either picker is dismissed or the date picker returns its
        /// default.
        /// </summary>
        public static async Task<DateTime> ShowDateTimePickers(DateTime initialDate, TimeSpan initialTime, bool onlyDate = false)
        {
            // The picker gets only the date part of initialDate, and onlyDate is passed on as
            // OnlyIllimitedDate.
            DateTimeResult dateResult = await NavigationService.Instance.Navigate<NewDatePickerViewModel, NewDatePickerViewModel.Navigation, DateTimeResult>(new NewDatePickerViewModel.Navigation() {InitialDate = initialDate.Date, OnlyIllimitedDate = onlyDate});

            if (dateResult != null &&
                dateResult.Value != default(DateTime))
            {
                if (onlyDate)
                {
                    // Builds midnight of the picked day, so any time part the picker returned is
                    // dropped.
                    return new DateTime(dateResult.Value.Year,
                        dateResult.Value.Month,
                        dateResult.Value.Day);
                }
                else
                {
                    // The time picker opens only after a valid date was picked.
                    TimeSpanResult timeResult = await NavigationService.Instance.Navigate<NewTimePickerViewModel, NewTimePickerViewModel.Navigation, TimeSpanResult>(new NewTimePickerViewModel.Navigation()
                        {
                            InitialTime = initialTime,
                        });

                    if (timeResult != null)
                    {
                        DateTime calendarDate = dateResult.Value;
                        TimeSpan time = timeResult.Value;

                        // Seconds are the finest unit kept, so milliseconds and any Days part of
                        // the TimeSpan are lost; a picked day with 14:30:15 gives that day at
                        // 14:30:15.
                        return new DateTime(calendarDate.Year, calendarDate.Month, calendarDate.Day, time.Hours,
                            time.Minutes, time.Seconds);
                    }
                }
            }

            return default;
        }

        public static void ShowUgcLimitReachedToast(IMvxViewModel sender)
        {
            // Shown as a long error toast: at the dedicated top spot on iOS and at the root
            // elsewhere.
            ToastMessagingService.Instance.SendToast(sender, ToastMessageType.Error, EmbeddedResources.Ugc.TxtUgcLimitReachedMessage, Services.Notifications.MvxMsgToast.ToastLength.Long, EltariaApp.Instance.CurrentDevice.IsIos ? ToastDestination.DedicatedTop : ToastDestination.Root);
        }
        
        public static bool StartAndEndDateValid(DateTime? startDate, DateTime? endDate)
        {
            // Lifted nullable comparisons mean a null startDate still passes the first test, while
            // a null endDate fails both endDate > DateTime.Now and endDate > startDate. An endDate
            // of DateTime.MinValue counts as no end and is valid. Any other endDate must be later
            // than now and later than startDate. For example, startDate now with endDate yesterday
            // gives false.
            return startDate != DateTime.MinValue && (endDate == DateTime.MinValue
                                                  || (endDate != DateTime.MinValue && endDate > DateTime.Now
                                                  && endDate > startDate));
        }
    }
}
