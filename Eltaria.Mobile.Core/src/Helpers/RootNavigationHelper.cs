/*
 * Chooses the app's starting screen. It first asks the mobile application service for redirect
 * information.
 */
using MvvmCross;
using MvvmCross.Navigation;
using Eltaria.DataObject.WebAPI.ApiResponses.MobileApp;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.MobileApp;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.AppIntegrity;
using Eltaria.Mobile.Core.ViewModels.Root;
using System;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Helpers
{
    public static class RootNavigationHelper
    {
		/// <summary>
		/// If redirect information exists, the redirect screen opens with the branded app URL and
		/// the root screen is never shown. Otherwise the root screen opens, passing the navigation
		/// parameters only when some were given.
		/// </summary>
		public static async Task GoToRoot(RootViewModel.Navigation navigation = null)
		{
			var redirectInfos = await MobileApplicationService.Instance.GetRedirectInfos();
			if (redirectInfos != null)
			{
				await ((IMvxNavigationService)NavigationService.Instance).Navigate<RedirectingNewAppViewModel, RedirectingNewAppViewModel.Navigation>(new RedirectingNewAppViewModel.Navigation(redirectInfos.BrandedAppAppUrl));
			}
			else
			{
				if (navigation != null)
				{
					await ((IMvxNavigationService)NavigationService.Instance).Navigate<RootViewModel, RootViewModel.Navigation>(navigation);
				}
				else
				{
					await ((IMvxNavigationService)NavigationService.Instance).Navigate<RootViewModel>();
				}

			}
		}
    }
}
