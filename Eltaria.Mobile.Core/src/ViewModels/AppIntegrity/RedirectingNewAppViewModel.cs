/*
 * Shows a screen that sends the user to another app by opening, in an external browser, the URL
 * passed as the navigation parameter. Initialize asks the mobile app service for redirect info.
 * When info is returned, the title names the branded app and an icon URL is built from the CDN
 * root; otherwise generic text is used. The bottom navigation is hidden while the screen is shown.
 */
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using Eltaria.Mobile.Common.Configuration;
using ConfigurationSettings = Eltaria.Mobile.Common.Configuration.ConfigurationSettings;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.MobileApp;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;
using MvvmCross.Commands;
using Exception = System.Exception;

namespace Eltaria.Mobile.Core.ViewModels.AppIntegrity;

public class RedirectingNewAppViewModel : BaseViewModel<RedirectingNewAppViewModel.Navigation>
{
    #region Private fields

    /// <summary>
    /// True only when redirect info came back; otherwise it stays false.
    /// </summary>
    private bool _isBrandedRedirection;
    private string _appIconUrl;
    private string _contentTitle;
    private string _btnRedirectLabel;
    private string _url;
    private Navigation _navigation;

    #endregion

    #region Overrides

    public override Task Initialize()
    {
        return InitializeLogic();
    }
        
    public override void ViewAppeared()
    {
        base.ViewAppeared();

        DoViewAppeared();
    }

    #endregion

    #region Commands

    public IMvxCommand RedirectCommand => new MvxCommand(DoRedirectCommand);

    public bool IsBrandedRedirection
    {
        get => _isBrandedRedirection;
        set => SetProperty(ref _isBrandedRedirection, value);
    }

    public string AppIconUrl
    {
        get => _appIconUrl;
        set => SetProperty(ref _appIconUrl, value);
    }

    public string ContentTitle
    {
        get => _contentTitle;
        set => SetProperty(ref _contentTitle, value);
    }

    public string BtnRedirectLabel
    {
        get => _btnRedirectLabel;
        set => SetProperty(ref _btnRedirectLabel, value);
    }

    public string Url
    {
        get => _url;
        set => SetProperty(ref _url, value);
    }

    #endregion
    public class Navigation
    {
        public Navigation(string url)
        {
            Url = url;
        }

        public string Url { get; set; }
    }

    protected override void PrepareImpl(Navigation parameter)
    {
        _navigation = parameter;
        // Url is filled here, before Initialize, and DoRedirectCommand opens this value.
        Url = _navigation.Url;
    }

    private async Task InitializeLogic()
    {
        var redirectInfos = await MobileApplicationService.Instance.GetRedirectInfos();
        if (redirectInfos is not null)
        {
            IsBrandedRedirection = true;
            // The branded app name fills the placeholder in the resource format string.
            ContentTitle = string.Format(EmbeddedResources.AppIntegrity.TxtRedirectionAppBranded, redirectInfos.BrandedAppName);
            // Plain concatenation, so the root must end with a slash: a root "R/" and app id 42
            // give "R/blob/images/mobileapps/42.png".
            AppIconUrl = ConfigurationSettings.ApplicationSettingsManager.CdnRootUrl + "blob/images/mobileapps/" + redirectInfos.BrandedMobileAppId + ".png";
        }
        else
        {
            ContentTitle = EmbeddedResources.AppIntegrity.TxtRedirectionApp;
        }
        
        // The button label is the same for branded and generic redirection.
        BtnRedirectLabel = EmbeddedResources.AppIntegrity.TxtRedirectionAppBtn;

    }

    private void DoViewAppeared()
    {
        this.IsBottomNavigationVisible(false);
    }

    private void DoRedirectCommand()
    {
        try
        {
            // Opens outside the app with the system browser; an exception caught here is logged
            // with a null second argument.
            Browser.OpenAsync(Url, BrowserLaunchMode.External);
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex, null);
        }
    }
}
