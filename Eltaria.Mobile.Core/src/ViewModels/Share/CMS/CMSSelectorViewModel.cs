/*
 * Lets the user pick one CMS entry from a list passed in at navigation and returns the chosen
 * ShareCmsViewModel to the caller as this screen's result. PrepareImpl copies the list from the
 * Navigation parameter into the bindable CmsList, and SelectCmsCommand closes the screen with the
 * tapped item.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
// ReSharper disable CyclomaticComplexity

namespace Eltaria.Mobile.Core.ViewModels.Share.CMS
{
	public class CMSSelectorViewModel : BaseViewModel<CMSSelectorViewModel.Navigation, ShareCmsViewModel>
	{
		public class Navigation
		{
			public Navigation(List<ShareCmsViewModel> cmsList)
			{
				CmsList = cmsList;
			}

			public List<ShareCmsViewModel> CmsList { get; set; }
		}

		#region Commands

		/// <summary>
		/// Each read of this property builds a new command instance.
		/// </summary>
		public IMvxAsyncCommand<ShareCmsViewModel> SelectCmsCommand => new MvxAsyncCommand<ShareCmsViewModel>(DoSelectCms);

		#endregion

		#region Properties

		public List<ShareCmsViewModel> CmsList
		{
			get => _cmsList;
			set => SetProperty(ref _cmsList, value);
		}

		private List<ShareCmsViewModel> _cmsList;
		#endregion

		public CMSSelectorViewModel()
		{
		}

		protected override void PrepareImpl(Navigation parameter)
		{
			Nav = parameter;
			CmsList = parameter.CmsList;
		}

		public Navigation Nav { get; set; }

		#region Command Implementations
		private Task DoSelectCms(ShareCmsViewModel vm)
		{
			// Closing with vm makes it the navigation result, matching the ShareCmsViewModel
			// result type declared on the base class.
			return NavigationService.Instance.Close(this, vm);
		}
		#endregion Command Implementations
	}
}
