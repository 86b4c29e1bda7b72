/*
 * Shows a list of company pages for one social network and returns the page the user picks as the
 * navigation result. Prepare stores the Navigation parameter. Initialize then reads the current
 * user's CompanyPages dictionary, keyed by the network's lowercase name, and wraps each page in a
 * CompanyPageViewModel. For Facebook, when the company uses the 2018 share mode or the
 * company-page permission is not granted, the list leaves out the user's own account. In that case
 * it also begins with an SDK entry, unless the user is publishing. Choosing a page closes the
 * screen with that page. Destroying a finishing view cancels a close result that is still pending.
 */
using PhoneNumbers;
using Eltaria.DataObject.CompanyPage;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.Extensions;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Repositories;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Managers.Users;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Files;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.SponsoredPosts;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Ugc.Camera;
using Eltaria.Mobile.EmbeddedResources;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.CompanyPage
{
    public class CompanyPagesChooserViewModel : BaseViewModel<CompanyPagesChooserViewModel.Navigation, CompanyPageViewModel>
    {
        #region Fields
        private ObservableCollection<CompanyPageViewModel> _pages;
        #endregion

        #region Protected Methods
        /// <summary>
        /// Must run before Initialize, because InitializeLogic reads Nav.Network and
        /// Nav.IsUserPublishing.
        /// </summary>
        protected override void PrepareImpl(CompanyPagesChooserViewModel.Navigation parameter)
        {
            Nav = parameter;
        }

        public override Task Initialize() => InitializeLogic();
        #endregion

        #region Public methods
        /// <summary>
        /// DoViewDestroy runs before the base class tears the view down.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            DoViewDestroy(viewFinishing);
            base.ViewDestroy(viewFinishing);
        }
        #endregion

        #region Commands
        /// <summary>
        /// Each read builds a new command that closes this screen with the tapped page.
        /// </summary>
        public IMvxAsyncCommand<CompanyPageViewModel> ChoosePageCommand
        {
            get
            {
                return new MvxAsyncCommand<CompanyPageViewModel>(ChoosePage);
            }
        }
        #endregion

        #region Public Properties
        public ObservableCollection<CompanyPageViewModel> Pages
        {
            get
            {
                return _pages;
            }
            set
            {
                SetProperty(ref _pages, value);
            }
        }

        public Navigation Nav { get; set; }
        #endregion

        #region Private methods
        private Task InitializeLogic()
        {
            #region Init CompanyPages
            // When company-page sharing is disabled for the company, Pages is left unset (null)
            // and nothing is listed.
            if (!EltariaApp.Instance.CurrentCompanyParameters.IsCompanyPageShareEnabled)
            {
                return Task.CompletedTask;
            }

            // The key is the network name in lowercase. If the profile has no entry for it, Pages
            // also stays null.
            if (EltariaApp.Instance.CurrentUserProfile.CompanyPages.TryGetValue(Nav.Network.ToLowerString(), out var pagesList))
            {
                // This branch is for Facebook only, when the 2018 share mode is on or the
                // company-page permission is missing. Example: network facebook, permission not
                // granted, IsUserPublishing false. The list is one Sdk entry followed by every
                // page for which IsMyAccount() is false.
                if (Nav.Network == SocialNetworkNameSdo.facebook && (EltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018 || !EltariaApp.Instance.CurrentCompanyParameters.IsFacebookCompanyPagePermissionGranted))
                {
                    List<CompanyPageViewModel> list = new List<CompanyPageViewModel>();
                    if (!Nav.IsUserPublishing)
                    {
                        // The Sdk entry has no page behind it, so its AccountName and
                        // AccountPictureUrl are null.
                        list.Add(new CompanyPageViewModel(CompanyPageEntryType.Sdk, null));
                    }
                    list.AddRange(pagesList.Where(p => !p.IsMyAccount()).ToViewModels());
                    Pages = new ObservableCollection<CompanyPageViewModel>(list);
                }
                else
                {
                    // Every other network, and Facebook with the permission granted outside the
                    // 2018 mode, lists all stored pages unfiltered.
                    Pages = new ObservableCollection<CompanyPageViewModel>(pagesList.ToViewModels());
                }
            }
            #endregion

            return Task.CompletedTask;
        }

        private void DoViewDestroy(bool viewFinishing = true)
        {
            // The completion source is cancelled only when the view is finishing and its task has
            // not completed or faulted. Anything awaiting the chooser's result then finishes as
            // cancelled instead of waiting on a screen that is gone.
            if (viewFinishing && CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
                CloseCompletionSource?.TrySetCanceled();
        }

        private Task ChoosePage(CompanyPageViewModel companyPage)
        {
            // The chosen page is passed to Close as this view model's result.
            return NavigationService.Instance.Close(this, companyPage);
        }
        #endregion

        /// <summary>
        /// Parameters for opening the chooser. Network selects the dictionary key and the Facebook
        /// branch. IsUserPublishing set to true leaves out the Sdk entry.
        /// </summary>
        public class Navigation
        {
            #region constructors
            public Navigation(SocialNetworkNameSdo network, bool isUserPublishing = false)
            {
                Network = network;
                IsUserPublishing = isUserPublishing;
            }
            #endregion

            #region Public Properties
            public SocialNetworkNameSdo Network { get; set; }
            public bool IsUserPublishing { get; set; }
            #endregion
        }

    }

    /// <summary>
    /// A bindable row for the chooser, wrapping an optional CompanyPageLightSdo and the kind of
    /// entry it is.
    /// </summary>
    public class CompanyPageViewModel : MvxNotifyPropertyChanged
    {

        private CompanyPageEntryType _type;
        private string _accountName;
        private string _accountPictureUrl;

        public CompanyPageLightSdo CompanyPage { get; }

        public CompanyPageEntryType Type
        {
            get
            {
                return _type;
            }
            set
            {
                SetProperty(ref _type, value);
            }
        }

        public string AccountName
        {
            get
            {
                return _accountName;
            }
            set
            {
                SetProperty(ref _accountName, value);
            }
        }

        public string AccountPictureUrl
        {
            get
            {
                return _accountPictureUrl;
            }
            set
            {
                SetProperty(ref _accountPictureUrl, value);
            }
        }

        /// <summary>
        /// companyPage may be null, as it is for the Sdk entry. The null-conditional reads then
        /// leave the name and picture URL null.
        /// </summary>
        public CompanyPageViewModel(CompanyPageEntryType type, CompanyPageLightSdo companyPage)
        {
            Type = type;
            AccountName = companyPage?.Text;
            AccountPictureUrl = companyPage?.AccountPictureUrl;
            CompanyPage = companyPage;
        }
    }
}
