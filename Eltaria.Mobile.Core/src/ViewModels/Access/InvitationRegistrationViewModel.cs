/*
 * Lets a signed-in user join another company from an invitation. Initialize fetches that company's
 * sign-up policies with the invitation key and shows them in sign-up order. DoFinalizeRegistration
 * refuses until each shown policy is accepted, then validates the invitation. On success it drops
 * the stored invitation key, records each policy as accepted for that company and returns to the
 * root screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;
using Eltaria.DataObject.Legal.SignUp;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Services.Authentication;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Access
{
    /// <summary>
    /// Finishes the sign-up of a signed-in user invited to another company: the company's sign-up
    /// policies are shown, and once each is accepted the invitation is validated, which joins the
    /// company; the policies are then kept as accepted for it and the home screen opens.
    /// </summary>
    public class InvitationRegistrationViewModel : BaseViewModel<InvitationRegistrationViewModel.Navigation>
    {
        /// <summary>
        /// Set in PrepareImpl before Initialize, which reads the company id and invitation key from
        /// it.
        /// </summary>
        private Navigation _nav;
        private List<PolicyViewModel> _policies;

        public List<PolicyViewModel> Policies
        {
            get => _policies;
            set => SetProperty(ref _policies, value);
        }

        /// <summary>
        /// No policies means nothing to approve; any policy not accepted blocks the registration.
        /// </summary>
        public bool NeedsPoliciesApproval => Policies != null && Policies.Any(p => !p.IsPolicyAccepted);

        public IMvxAsyncCommand FinalizeRegistrationCommand => new MvxAsyncCommand(DoFinalizeRegistration);

        protected override void PrepareImpl(Navigation parameter)
        {
            _nav = parameter;
        }

        public override async Task Initialize()
        {
            try
            {
                // While the policies load, IsBusy also makes DoFinalizeRegistration return at
                // once.
                IsBusy = true;
                // An empty culture and no groups; the company and invitation key select the
                // policies.
                var response = await AuthenticationService.Instance.GetSignUpPolicies(new GetSignUpPoliciesRequestSdo
                {
                    CopId = _nav.CompanyId,
                    RegistrationKey = _nav.InvitationKey,
                    Culture = string.Empty,
                    Groups = new List<SignUpPoliciesRequestGroupSdo>()
                });
                // When the call fails Policies stays null, so NeedsPoliciesApproval is false and
                // nothing blocks the finalize step.
                if (response != null && response.Success)
                {
                    Policies = response.Policies.ToViewModels().OrderBy(p => p.SignUpOrder).ToList();
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task DoFinalizeRegistration()
        {
            // Ignores a second tap while a load or a validation is running.
            if (IsBusy)
            {
                return;
            }

            if (NeedsPoliciesApproval)
            {
                // Shown on the login screens, and nothing is sent.
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, CoreErrorCode.CoreAccessCguNeeded, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                return;
            }

            IsBusy = true;
            try
            {
                var request = new JoinCompanyRequest
                {
                    RequestKey = _nav.InvitationKey
                };
                // False from the server ends in the error toast below; an exception goes to
                // ManageViewModelException.
                if (await InvitationRegistrationService.Instance.ValidateInvitationAsync(_nav.CompanyId, request, CancellationToken))
                {
                    // The key has been used; dropping it ends this invitation's flow.
                    ExternalActivationService.Instance.CleanInvitationKey();
                    // Every shown policy is recorded for this company; none when Policies is null.
                    foreach (var policy in Policies ?? new List<PolicyViewModel>())
                    {
                        PreferencesService.Instance.SetPolicyAcceptedForCop(_nav.CompanyId, policy.CguType, true);
                    }

                    // Only reached after a validated invitation.
                    await RootNavigationHelper.GoToRoot();
                }
                else
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.ApiError, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                // Cleared after a failure too, so the user can try again.
                IsBusy = false;
            }
        }

        public class Navigation
        {
            public Navigation(Guid companyId, string invitationKey)
            {
                CompanyId = companyId;
                InvitationKey = invitationKey;
            }

            public Guid CompanyId { get; set; }

            public string InvitationKey { get; set; }
        }
    }
}
