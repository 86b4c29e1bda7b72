/*
 * Lists the kudos the current user may give and opens the creation screen for the one tapped.
 * Initialize asks KudosService for assignable kudos, either for a preselected recipient or in
 * general, passing the company's Bonusly setting. It also stores the user's remaining points from
 * the response. SelectKudos then closes this screen and navigates to KudosCreationViewModel with
 * the chosen kudos, the same preselected user and those points.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.WebAPI.ApiResponses.Kudos;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Kudos;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Kudos
{
    public class KudosSelectionViewModel : BaseViewModel<KudosSelectionViewModel.Navigation>
    {
        private SocObservableCollection<KudosViewModel> _availableKudos;
        /// <summary>
        /// Stays 0 when loading fails or has not finished. A value of 0 disables the points section
        /// on the creation screen, which requires more than zero points.
        /// </summary>
        private int _maxBonuslyPointsGivableByUser;

        /// <inheritdoc />
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public IMvxAsyncCommand<KudosViewModel> SelectKudosCommand => new MvxAsyncCommand<KudosViewModel>(SelectKudos);

        public SocObservableCollection<KudosViewModel> AvailableKudos
        {
            get => _availableKudos;
            set => SetProperty(ref _availableKudos, value);
        }

        public int MaxBonuslyPointsGivableByUser
        {
            get => _maxBonuslyPointsGivableByUser;
            set => SetProperty(ref _maxBonuslyPointsGivableByUser, value);
        }

        /// <summary>
        /// Set in PrepareImpl. Code reading it uses ?., so a null parameter means no preselected
        /// user.
        /// </summary>
        private Navigation _nav { get; set; }

        #region Internals

        protected override void PrepareImpl(Navigation parameter)
        {
            _nav = parameter;
        }

        private async Task InitializeLogic()
        {
            IsLoading = true;
            try
            {
                AssignableKudosListResponsePcl kudosListResponse;
                
                // With a preselected recipient, the server is asked only for kudos assignable to
                // that user's id.
                if (_nav?.PreselectedUser != null)
                {
                     kudosListResponse = await KudosService
                        .Instance.ListAssignableKudosToUser(CancellationToken, _nav.PreselectedUser.Id, 
                            EltariaApp.Instance.CurrentCompanyParameters.EnablePraiseBonusly);
                }
                else
                {
                     kudosListResponse = await KudosService.Instance.ListAssignableKudos(CancellationToken,
                         EltariaApp.Instance.CurrentCompanyParameters.EnablePraiseBonusly);
                }
                
                // A null or unsuccessful response shows an empty list and leaves the point total
                // unchanged.
                if (kudosListResponse?.Success == true)
                {
                    MaxBonuslyPointsGivableByUser = kudosListResponse.AmountBonuslyPointAvailable;
                    
                    AvailableKudos = new SocObservableCollection<KudosViewModel>(kudosListResponse.Kudos
                        .Safe()
                        .ToViewModels());
                
                }
                else
                {
                    AvailableKudos = new SocObservableCollection<KudosViewModel>();
                }
            }
            catch (Exception error)
            {
                // Exceptions go to the base class handler, and AvailableKudos keeps its previous
                // value, which is null on the first load.
                ManageViewModelException(error);
            }
            finally
            {
                IsLoading = false;
            }
        }

        private async Task SelectKudos(KudosViewModel kudos)
        {
            // The current screen is closed before the creation screen is opened, with both calls
            // awaited in that order.
            await NavigationService.Instance.Close(this);

            await NavigationService.Instance.Navigate<KudosCreationViewModel, KudosCreationViewModel.Navigation>(
                new KudosCreationViewModel.Navigation(kudos, _nav?.PreselectedUser, MaxBonuslyPointsGivableByUser));
            
        }

        #endregion

        #region Nested

        /// <summary>
        /// Carries only the optional recipient; null leaves the creation screen with an empty
        /// recipient list for the user to fill.
        /// </summary>
        public class Navigation
        {
            public KudosUserViewModel PreselectedUser { get; set; }

            public Navigation(KudosUserViewModel preselectedUser)
            {
                PreselectedUser = preselectedUser;
            }
        }

        #endregion
    }
}
