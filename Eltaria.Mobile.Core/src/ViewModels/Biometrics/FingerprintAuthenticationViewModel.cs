/*
 * Drives a fingerprint prompt screen that returns a FingerprintAuthenticationResult to whoever
 * navigated to it. Prepare stores the navigation options, and Initialize copies them into
 * properties and picks the label. The view reports outcomes through SuccessCommand, CancelCommand
 * and ErrorCommand, which either update the screen or close it with a result. If the view is
 * destroyed while finishing before a result exists, DoViewDestroy completes the pending result as
 * cancelled so the caller is not left waiting.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using static Eltaria.Mobile.Core.MvvmCrossElements.ViewModels.CustomMvxViewModel;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Biometrics
{
	public class FingerprintAuthenticationViewModel : CMvxViewModel<FingerprintAuthenticationViewModel.Navigation, FingerprintAuthenticationResult>
    {
		#region Navigation class

		public class Navigation
		{
			#region Accesseurs AutoProperties

			public bool IsActivation { get; set; }

			public bool CanCancel { get; set; }

			public bool IsAuthentication { get; set; }

			#endregion
		}

		#endregion

		#region Propriétées

		public override Task Initialize()
		{
			return InitializeLogic();
		}

		public override void ViewDestroy(bool viewFinishing = true)
		{
            DoViewDestroy(viewFinishing);
			base.ViewDestroy(viewFinishing);
		}

		#endregion

		#region Variables d'instance

		private string _label;
		private bool _showEnterPasswordButton;
		private bool _isActivation;
		private bool _isAuthentication;
		private bool _canCancel;
		private Navigation _navigation;
		 
		#endregion

		#region Accesseurs AutoProperties

		/// <summary>
		/// The password fallback is offered everywhere except during activation.
		/// </summary>
		public bool ShouldAllowPassword => !IsActivation;

		#endregion

		#region Commands

		/// <summary>
		/// Command triggered by the view
		/// </summary>
		public IMvxAsyncCommand<bool> SuccessCommand => new MvxAsyncCommand<bool>(DoSuccess);

		/// <summary>
		/// Command triggered by the view
		/// </summary>
		public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(DoCancel);

		/// <summary>
		/// Command triggered by the view
		/// </summary>
		public IMvxAsyncCommand<FingerprintAuthenticationResult.ErrorCode> ErrorCommand => new MvxAsyncCommand<FingerprintAuthenticationResult.ErrorCode>(DoError);

		#endregion

		#region Accesseurs AutoProperties

		public string Label { get => _label; set => SetProperty(ref _label, value); }

		public bool ShowEnterPasswordButton { get => _showEnterPasswordButton; set => SetProperty(ref _showEnterPasswordButton, value); }

		/// <summary>
		/// ShouldAllowPassword depends on this value, so its change is raised too.
		/// </summary>
		public bool IsActivation { get => _isActivation; set { SetProperty(ref _isActivation, value); RaisePropertyChanged(() => ShouldAllowPassword); } }

		public bool IsAuthentication { get => _isAuthentication; set => SetProperty(ref _isAuthentication, value); }

		public bool CanCancel { get => _canCancel; set => SetProperty(ref _canCancel, value); }

		#endregion
		 
		#region Commandes

		public override void Prepare(Navigation parameter)
		{
			_navigation = parameter;
		}

		#endregion

		#region Methodes privees

		/// <summary>
		/// Without navigation options the flags keep their defaults, which gives the unlock label.
		/// Activation takes the validation label regardless of IsAuthentication.
		/// </summary>
		private Task InitializeLogic()
		{
            if(_navigation != null)
            {
                IsActivation = _navigation.IsActivation;
                CanCancel = _navigation.CanCancel;
                IsAuthentication = _navigation.IsAuthentication;
            }

			if(!IsActivation)
            {
                if(IsAuthentication)
                {
                    Label = EmbeddedResources.Biometrics.TxtFingerprintAuthenticationLabel;
                }
                else
                {
                    Label = EmbeddedResources.Biometrics.TxtFingerprintUnlockLabel;
				}
			}
			else
			{
				Label = EmbeddedResources.Biometrics.TxtFingerprintValidationLabel;
			}

            return Task.CompletedTask;
		}

		private void DoViewDestroy(bool viewFinishing)
		{
            // Only a finishing view completes the result, and only while the task is still
            // pending, so an earlier result is left untouched.
            if(viewFinishing && CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
			{
				CloseCompletionSource?.SetResult(FingerprintAuthenticationResult.Cancelled());
			}
		}

        /// <summary>
        /// No stored biometric infos are attached here, only whether the fingerprint was used.
        /// </summary>
        private Task DoSuccess(bool usingFingerprint)
		{
            return NavigationService.Instance.Close(this, FingerprintAuthenticationResult.Succeeded(null, usingFingerprint));
		}

		private Task DoCancel()
		{
			return NavigationService.Instance.Close(this, FingerprintAuthenticationResult.Cancelled());
		}

        /// <summary>
        /// A cancel keeps the screen open: it reveals the password button when allowed, and does
        /// nothing if the button is already shown or during activation. Lockouts change the label,
        /// then either show the button or, during activation, close with Failed. Every other code
        /// closes with Failed at once.
        /// </summary>
        private async Task DoError(FingerprintAuthenticationResult.ErrorCode errorCode)
        {
            if(errorCode == FingerprintAuthenticationResult.ErrorCode.Cancelled)
            {
                if(ShowEnterPasswordButton)
                {
                    return;
                }
                
                if(ShouldAllowPassword)
                {
                    ShowEnterPasswordButton = true;
				}
            }
            else if(errorCode == FingerprintAuthenticationResult.ErrorCode.Lockout)
			{
				Label = EmbeddedResources.Biometrics.TxtFingerprintLockedLabel;

				if (ShouldAllowPassword)
				{
					ShowEnterPasswordButton = true;
				}
				else
				{
                    await NavigationService.Instance.Close(this, FingerprintAuthenticationResult.Failed(errorCode));
				}
			}
            else if(errorCode == FingerprintAuthenticationResult.ErrorCode.LockoutPermanent)
            {
				Label = EmbeddedResources.Biometrics.TxtFingerprintLockedPermanentlyLabel;

				if (ShouldAllowPassword)
				{
					ShowEnterPasswordButton = true;
				}
				else
				{
                    await NavigationService.Instance.Close(this, FingerprintAuthenticationResult.Failed(errorCode));
				}
			}
			else
			{
                await NavigationService.Instance.Close(this, FingerprintAuthenticationResult.Failed(errorCode));
			}
		}

		#endregion
	}
}
