/*
 * Backs the app's root header menu. It exposes the signed-in user's profile, a multi-company flag,
 * menu labels and commands that open the about, change-company, profile and settings screens. Both
 * state properties are refreshed each time the view appears, and SetProperty raises change
 * notifications so bound views update.
 */
namespace Eltaria.Mobile.Core.ViewModels.Root;

using System.Threading.Tasks;
using DataObject.User.Profile;
using Mobile.Common;
using Mobile.EmbeddedResources;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Services.Companies;
using Services.Navigation;
using Services.Users;
using Eltaria.Mobile.Core.ViewModels.About;
using Eltaria.Mobile.Core.ViewModels.Companies;
using Eltaria.Mobile.Core.ViewModels.Settings;

public class HeaderViewModel : MvxViewModel
{
    #region Variables

    private UserProfileSdo _currentUser;
    private bool _haveMultiCompanies;

    #endregion

    #region Commands

    /// <summary>
    /// Each read of a command property builds a new command instance, so a binding gets a fresh
    /// object per get.
    /// </summary>
    public IMvxAsyncCommand ShowAboutCommand => new MvxAsyncCommand(ShowAbout);

    public IMvxAsyncCommand ChangeCompanyCommand => new MvxAsyncCommand(ShowChangeCompany);

    public IMvxAsyncCommand ShowUserProfile => new MvxAsyncCommand(DoShowUserProfile);

    public IMvxAsyncCommand ShowSettings => new MvxAsyncCommand(DoShowSettings);

    #endregion

    #region Inherited Methods

    public override void ViewAppeared()
    {
        base.ViewAppeared();

        CurrentUser = EltariaApp.Instance.CurrentUserProfile;
        // The company check runs on a thread-pool task, and .Result blocks the calling thread
        // until it completes, so HaveMultiCompanies is set before ViewAppeared returns.
        HaveMultiCompanies = Task.Run(() => CompanyService.Instance.IsUserMultiCompanies()).Result;
    }

    #endregion

    #region Methods

    private Task ShowAbout() => NavigationService.Instance.Navigate<AboutViewModel>();

    private Task ShowChangeCompany() => NavigationService.Instance.Navigate<ChangeCompanyViewModel>();

    /// <summary>
    /// If there is no current profile or user, the null-conditional chain passes a null id instead
    /// of throwing.
    /// </summary>
    private Task DoShowUserProfile() => UserProfileService.Instance.ShowUserProfile(EltariaApp.Instance.CurrentUserProfile?.User?.Id);

    private Task DoShowSettings() => NavigationService.Instance.Navigate<SettingsViewModel>();

    #endregion

    #region Properties

    public UserProfileSdo CurrentUser
    {
        get => _currentUser;
        set => SetProperty(ref _currentUser, value);
    }

    public bool HaveMultiCompanies
    {
        get => _haveMultiCompanies;
        set => SetProperty(ref _haveMultiCompanies, value);
    }

    public string AboutLabel => MenuStrings.MenuEntryAbout;

    /// <summary>
    /// The tooltip reuses the same string as the about label.
    /// </summary>
    public string AboutToolTip => MenuStrings.MenuEntryAbout;

    public string MyProfileLabel => MenuStrings.MenuEntryMyAccount;

    public string ChangeCompanyLabel = "Change Organization";

    public string SettingsLabel => MenuStrings.MenuEntrySettings;

    #endregion
}
