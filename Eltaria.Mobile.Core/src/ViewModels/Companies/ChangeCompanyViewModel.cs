/*
 * Lets the user switch the active company to another one they belong to. On initialization it
 * reads the app-wide current company and loads the user's companies, leaving the current one out
 * of the list. Choosing an entry runs the company switch through the user context service. A
 * successful switch cancels any pending UGC creation and closes the screen on iOS. It then
 * publishes a refresh message for the account view and a company-changed message, and sets both
 * this view model's flag and the app-wide flag. Labels come from the ChangeCompany resource
 * strings.
 */
using Akavache;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Newtonsoft.Json;
using Eltaria.DataObject.Segment;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Repositories;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.Cloudinary;
using Eltaria.Mobile.Core.Services.Companies;
using Eltaria.Mobile.Core.Services.Files;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.SponsoredPosts;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Hashtag;
using Eltaria.Mobile.EmbeddedResources;
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.CompanyPage;
using Eltaria.DataObject.Jolo;
using Eltaria.Mobile.Core.Services.Jolo;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Interests;

namespace Eltaria.Mobile.Core.ViewModels.Companies
{
    public class ChangeCompanyViewModel : BaseViewModel
    {
        #region Constructor

        /// <summary>
        /// No state is set here; the fields are filled by Initialize.
        /// </summary>
        public ChangeCompanyViewModel()
        {
        }
        #endregion

        #region Fields
        private List<Company> _companies;
        private Company _currentCompany;
        /// <summary>
        /// Becomes true only after a switch that the context service reports as successful; it is
        /// never reset here.
        /// </summary>
        private bool _companyHasChanged = false;
        #endregion

        #region Public Methods
        /// <summary>
        /// Runs InitializeLogic, which needs EltariaApp.Instance.CurrentCompany to be set already,
        /// because its Id is used to filter the list.
        /// </summary>
        public override Task Initialize() => InitializeLogic();

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            this.IsBottomNavigationVisible(true);
        }
        #endregion

        #region Commands
        /// <summary>
        /// Each read of this property builds a new command instance around DoChangeCompanyCommand.
        /// </summary>
        public IMvxAsyncCommand<Company> ChangeCompanyCommand
        {
            get
            {
                return new MvxAsyncCommand<Company>(DoChangeCompanyCommand);
            }
        }

        #endregion

        #region Translations
        public string TxtDescriptionLabel
        {
            get
            {
                return ChangeCompany.TxtDescriptionLabel;
            }
        }
        public string TxtTitleLabel
        {
            get
            {
                return ChangeCompany.TxtTitleLabel;
            }
        }
        /// <summary>
        /// Reads the app-wide current company's name on every get, not the CurrentCompany property,
        /// so the label follows the app state after a switch.
        /// </summary>
        public string TxtConnectedLabel
        {
            get
            {
                return string.Format(ChangeCompany.TxtConnectedLabel, EltariaApp.Instance.CurrentCompany.Name);
            }
        }

        #endregion

        #region Properties
        public List<Company> Companies
        {
            get
            {
                return _companies;
            }
            set
            {
                SetProperty(ref _companies, value);
            }
        }

        public Company CurrentCompany
        {
            get
            {
                return _currentCompany;
            }
            set
            {
                SetProperty(ref _currentCompany, value);
            }
        }


        public bool CompanyHasChanged
        {
            get
            {
                return _companyHasChanged;
            }
            set
            {
                SetProperty(ref _companyHasChanged, value);
            }
        }
        #endregion

        #region Private Methods

        private async Task InitializeLogic()
        {
            CurrentCompany = EltariaApp.Instance.CurrentCompany;
            var comp = await Core.Services.Companies.CompanyService.Instance.GetUserCompanies();

            // The list the user can pick from holds every user company except the one already
            // active, matched by Id. If the user belongs to only the current company, the list is
            // empty.
            Companies = comp.Where(c => c.Id != CurrentCompany.Id).ToList();

        }

        /// <summary>
        /// Switches to newCompany and tells the rest of the app, keeping the busy indicator on for
        /// the whole operation.
        /// </summary>
        private async Task DoChangeCompanyCommand(Company newCompany)
        {
            IsLoading = true;
            this.IsBusy(true);

            try
            {
                // Picking the company that is already active does nothing. The finally block still
                // clears the loading state.
                if (EltariaApp.Instance.CurrentCompany.Id == newCompany.Id)
                {
                    IsLoading = false;
                    this.IsBusy(false);
                    return;
                }

                // A false result skips every notification below, and the only effect is the busy
                // state being cleared in finally.
                var isSuccessful = await UserContextService.Instance.ChangeCompany(newCompany);
                
                if (isSuccessful)
                {
                    // Any UGC creation still running belongs to the previous company, so its token
                    // source is cancelled before the app moves to the new one.
                    if (UgcService.Instance.UgcCreationCancellationTokenSource != null)
                    {
                        UgcService.Instance.UgcCreationCancellationTokenSource.Cancel();
                    }

                    if (EltariaApp.Instance.CurrentDevice.IsIos)
                    {
                        // Closing happens only on iOS. On other platforms the screen stays open
                        // and the messages below still go out.
                        await Close();
                    }

                    var msg = new MvxMsgRefreshData(this, ViewLocation.MyAccount);
                    EltariaMvxMessenger.Instance.Publish(msg);

                    CompanyChangedMessage companyChangedMessage = new CompanyChangedMessage(this);
                    EltariaMvxMessenger.Instance.Publish(companyChangedMessage);

                    // Sets both the bound property and the app-wide flag in one chained
                    // assignment.
                    CompanyHasChanged = EltariaApp.Instance.CompanyHasJustChanged = true;
                }
            }
            catch (Exception ex)
            {
                // The error code comes from EltariaApiErrorCodeHelper.GetApiErrorCode. It is used
                // both for the toast and as the "Error" entry passed to ManageViewModelException.
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EltariaApiErrorCodeHelper.GetApiErrorCode(ex));
                ManageViewModelException(ex, new Dictionary<string, string>
                {
                    { "Error", EltariaApiErrorCodeHelper.GetApiErrorCode(ex).ToString() }
                });
            }
            finally
            {
                IsLoading = false;
                this.IsBusy(false);
                
            }
        }
        #endregion
    }
}
