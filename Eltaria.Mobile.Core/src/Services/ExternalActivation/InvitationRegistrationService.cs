using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Invitation;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Invitation;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Access;

namespace Eltaria.Mobile.Core.Services.ExternalActivation
{
    /// <summary>
    /// An invitation to join another company, opened by a signed-in user: the invitation is
    /// checked, then the registration form for the host company opens; validating that form
    /// joins the company.
    /// </summary>
    public class InvitationRegistrationService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private static InvitationRegistrationService _instance;

        public static InvitationRegistrationService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new InvitationRegistrationService();
                    }

                return _instance;
            }
        }

        /// <summary>
        /// A valid invitation opens the host company's registration form; an invitation to a
        /// company the user is already in opens the home screen; any other one is refused with a
        /// message, and the home screen opens.
        /// </summary>
        public async Task ManageInvitationRequest(string invitationKey)
        {
            CheckResponse check;
            try
            {
                check = await WebApiHttpClient.Instance.PostAsync<CheckResponse>("/Invitation/Check", new CheckRequest { Key = invitationKey });
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                check = CheckResponse.Fail();
            }

            if (check?.Suceeded == true && check.Company != null)
            {
                await NavigationService.Instance.Navigate<AccessRegisterViewModel, AccessRegisterViewModel.Navigation>(new AccessRegisterViewModel.Navigation
                {
                    Provider = AccessProviderTypeSdo.EltariaByForm,
                    IsJoinCompany = true,
                    InvitationKey = invitationKey,
                    JoinCompanyRequestKey = invitationKey,
                    RegistrationCompanies = JsonConvert.SerializeObject(new List<CompanyDetailForRegistration> { check.Company }),
                    Login = EltariaApp.Instance.CurrentUserProfile?.User?.Mail
                });
                return;
            }

            if (check?.Error != Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums.InvitationValidityError.AlreadyInHostcompany)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CoreAccessWrongCode);
            }

            await RootNavigationHelper.GoToRoot();
        }

        /// <summary>
        /// Joins the host company with the registration form's answers; true once the server
        /// accepted.
        /// </summary>
        public async Task<bool> ValidateInvitationAsync(Guid companyId, JoinCompanyRequest request, CancellationToken ct)
        {
            try
            {
                var response = await WebApiHttpClient.Instance.PostAsync<ValidateResponse>($"/Invitation/Validate/{companyId}", request);
                return response?.Suceeded == true;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return false;
            }
        }
    }
}
