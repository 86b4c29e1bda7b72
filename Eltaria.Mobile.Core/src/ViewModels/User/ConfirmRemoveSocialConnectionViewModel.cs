/*
 * Shows a confirmation screen for removing a linked social network account. PrepareImpl stores the
 * Navigation argument, and every property and command reads it afterwards. Keep only runs the
 * caller's RefreshView callback and closes. Remove turns the connection's network name into a
 * provider type, closes the screen and asks UserService to drop the link. On success it publishes
 * a social-network update and an info toast; on a false result or an exception it shows an error
 * toast and reports the failure.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.Messages;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.UserProfile;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;

namespace Eltaria.Mobile.Core.ViewModels.User
{
	public class ConfirmRemoveSocialConnectionViewModel : BaseViewModel<ConfirmRemoveSocialConnectionViewModel.Navigation>
	{
		#region Constructors

		public ConfirmRemoveSocialConnectionViewModel()
		{
		}

		#endregion

		#region Navigation and Lifecycle

		private Navigation _navigation;

		public override void ViewAppeared()
		{
			this.IsBottomNavigationVisible(true);
		}
		#endregion

		#region Commands and actions for View

		/// <summary>
		/// Each read of these properties builds a new command around the private handler.
		/// </summary>
		public IMvxAsyncCommand KeepCommand => new MvxAsyncCommand(DoKeepCommand);

		public IMvxAsyncCommand RemoveCommand => new MvxAsyncCommand(DoRemoveCommand);

		#endregion

		#region Commands and actions handling

		/// <summary>
		/// Reads _navigation, so it only works once PrepareImpl has run; before that _navigation is
		/// null.
		/// </summary>
		public string SocialNetwork => _navigation.SocialNetworkConnection.GetNetwork().GetDisplayName();

		public string RemoveSocialConnectionLabel => Eltaria.Mobile.EmbeddedResources.User.RemoveSocialConnectionLabel;

		public string KeepButtonLabel => Eltaria.Mobile.EmbeddedResources.User.KeepSocialConnectionButtonLabel;

		public string RemoveButtonLabel => Eltaria.Mobile.EmbeddedResources.User.RemoveSocialConnectionButtonLabel;

		#endregion

		#region Data Accessors

		protected override void PrepareImpl(Navigation parameter)
		{
			_navigation = parameter;
		}

		#endregion

		#region Public Methodes & Actions Implementation

		private Task DoKeepCommand()
		{
			// The caller's view is refreshed even when nothing changes, then the screen closes.
			_navigation.RefreshView();
			return NavigationService.Instance.Close(this);
		}

		private async Task DoRemoveCommand()
		{
			_navigation.RefreshView();

			// If the stored name does not convert to an AccessProviderTypeSdo, the result is null:
			// no request is sent and the method falls through to the final Close.
			var provider = _navigation.SocialNetworkConnection.SocialNetworkName.ToEnumSafe<AccessProviderTypeSdo>(true);
			if (provider != null)
			{
				var request = new ProviderConnectionRequest
				{
					ProviderType = provider.Value,
					IsOrgManagedAccount = false,
				};

				try
				{
					// The screen is closed before the removal call is awaited, so the toasts below
					// appear over the calling view.
					await NavigationService.Instance.Close(this);
					if (await UserService.Instance.RemoveSocialConnection(request, CancellationToken.None))
					{
						EltariaMvxMessenger.Instance.Publish(new MvxSocialNetworksUpdateMessage(this));

						ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info,
							CoreMessageCode.CoreUserProfileViewModelConnectionRemoved);

						// Returning here skips the Close at the end, since the screen was already
						// closed above.
						_navigation.RefreshView();
						return;
					}
					else
					{
						// A false result carries no exception, so one is built here so that
						// reporting gets the same shape as the catch branch.
						ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
                            CoreErrorCode.ManageRemoveProvider);
						ManageViewModelException(
							new Exception("ManageRemoveProvider"), 
							new Dictionary<string, string>
							{
								{ "Error", CoreErrorCode.ManageRemoveProvider.ToString()}
							});

						_navigation.RefreshView();
					}

				}
				catch (Exception exception)
				{
					// The API error code is taken from the exception both for the toast and for
					// the reported details, along with the provider name.
					ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
						EltariaApiErrorCodeHelper.GetApiErrorCode(exception));
					ManageViewModelException(
						exception, 
						new Dictionary<string, string>
						{
							{ "Provider", provider.ToString() },
							{ "Error", EltariaApiErrorCodeHelper.GetApiErrorCode(exception).ToString()}
						});
					_navigation.RefreshView();
				}
			}

			// Reached when the provider did not convert, or after a failed or thrown removal.
			await NavigationService.Instance.Close(this);
		}

		#endregion

		#region Sub Classes

		public class Navigation
		{
			public SocialNetworkConnectionSdo SocialNetworkConnection { get; set; }
			/// <summary>
			/// Invoked without a null check in both commands, so callers must set it.
			/// </summary>
			public Action RefreshView { get; set; }
		}

		#endregion
	}
}
