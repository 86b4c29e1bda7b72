using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins.Biometrics;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Services.Biometrics;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Preloading;

namespace Eltaria.Mobile.Core.ViewModels.Biometrics
{
	/// <summary>
	/// Lock screen that closes itself once the fingerprint succeeds; the navigation parameter
	/// records which view model type opened it.
	/// </summary>
	public class BiometricLockViewModel : MvxViewModel<BiometricLockViewModel.Navigation>
	{
		#region Navigation class

		public class Navigation
		{
			#region Accesseurs AutoProperties

			public Type ViewModelFromType { get; set; }

			#endregion

			#region Constructeur(s) & Destructeur(s)

			/// <summary>
			/// Constructeur a utiliser lors de la navigation
			/// </summary>
			/// <param name="viewModelFromType">View model from type.</param>
			public Navigation(Type viewModelFromType)
			{
				ViewModelFromType = viewModelFromType;
			}

			#endregion
		}

		#endregion

		#region Variables d'instance

		private Navigation _navigation;

		#endregion

		#region Accesseurs AutoProperties

		/// <summary>
		/// Command triggered by the view to activate fingerprint
		/// </summary>
		public IMvxAsyncCommand<object> BiometricLoginCommand => new MvxAsyncCommand<object>(DoBiometricLogin);

		#endregion

		#region Public methods

		/// <summary>
		/// Prepare the specified parameter into the view model.
		/// </summary>
		/// <param name="parameter">Parameter.</param>
		public override void Prepare(Navigation parameter)
		{
			_navigation = parameter;
		}

		#endregion

		#region Methodes privees

		/// <summary>
		/// Activation with fingerprint
		/// </summary>
		private async Task DoBiometricLogin(object context)
		{
			try
			{
				var result = await BiometricsService.Instance.AuthenticateWithFingerprint(context, GetType());
				// On failure nothing happens, so the screen stays open and the command can be run
				// again.
				if (result.Success)
				{
					await NavigationService.Instance.Close(this);
                    // The close comes first; going to root happens only when the lock was opened
                    // from PreLoadingViewModel, and never when Prepare got null.
                    if (_navigation != null && _navigation.ViewModelFromType == typeof(PreLoadingViewModel))
					{
						await RootNavigationHelper.GoToRoot();
					}
				}
			}
			catch (Exception ex)
			{
				AppLogger.Instance.TrackException(ex);
			}
		}

		#endregion
	}
}
