/*
 * Wraps one entry from the user's app list for display, copying the data object's fields into
 * bindable properties once in the constructor. Tapping the app opens its link either in the web
 * browser or as an app, records the click and then reports the launch to the apps service. Tapping
 * the star flips IsFavorite at once, resets the service's cache keys, awaits the add or remove
 * call and only then runs FavoriteChangedCommand, so the owning screen refreshes after the service
 * call has finished.
 */
using System;
using MvvmCross.ViewModels;
using Eltaria.DataObject.MyApps.Front;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.MyApps;
using System.Web;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Tracking;

namespace Eltaria.Mobile.Core.ViewModels.MyApps
{
    public class MyAppsAppViewModel : MvxNotifyPropertyChanged
    {
        #region Fields

        private string _categoryName;
        private string _appName;
        private string _appDesc;
        private Guid _id;
        private string _imageUrl;
        private string _link;
        private bool _openInBrowser;
        private bool _isFavorite;
        private string _publisher;

        #endregion

        #region Commands

        /// <summary>
        /// Each read builds a new MvxCommand around DoGoToApp, and ClickOnFavoriteCommand below
        /// does the same with its own handler; the commands hold no state of their own.
        /// </summary>
        public IMvxCommand GoToAppCommand
        {
            get
            {
                return new MvxCommand(DoGoToApp);
            }
        }

        public IMvxCommand ClickOnFavoriteCommand
        {
            get
            {
                return new MvxCommand(DoClickOnFavoriteCommand);
            }
        }

        /// <summary>
        /// Run after a star tap: the apps screen's RefreshListAfterFavoriteAction, which it hands to
        /// the apps it shows.
        /// </summary>
        public IMvxAsyncCommand<MyAppsAppViewModel> FavoriteChangedCommand { get; set; }
        #endregion

        #region Props

        public string CategoryName
        {
            get { return _categoryName; }
            set { SetProperty(ref _categoryName, value); }
        }

        public string AppName
        {
            get { return _appName; }
            set { SetProperty(ref _appName, value); }
        }

        public string AppDescription
        {
            get { return _appDesc; }
            set { SetProperty(ref _appDesc, value); }
        }

        public Guid Id
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }

        public string ImageUrl
        {
            get { return _imageUrl; }
            set { SetProperty(ref _imageUrl, value); }
        }

        public string Link
        {
            get { return _link; }
            set { SetProperty(ref _link, value); }
        }

        public bool OpenInBrowser
        {
            get { return _openInBrowser; }
            set { SetProperty(ref _openInBrowser, value); }
        }

        public bool IsFavorite
        {
            get { return _isFavorite; }
            set { SetProperty(ref _isFavorite, value); }
        }

        public string Publisher
        {
            get { return _publisher; }
            set { SetProperty(ref _publisher, value); }
        }

        #endregion

        #region Constructor

        public MyAppsAppViewModel(MyAppFrontSdo app)
        {
            AppName = app.Name;
            Id = app.Id;
            // The mobile link wins unless it is null, empty or only whitespace; for example a
            // MobileLink of "  " falls back to WebLink.
            Link = string.IsNullOrWhiteSpace(app.MobileLink) ? app.WebLink : app.MobileLink;
            // The image address is built from the media short code by the CDN service rather than
            // read directly from the data object.
            ImageUrl = ImageCdnService.GetMediaUrlFromShortId(app.MedCode);
            OpenInBrowser = app.OpenInBrowser;
            IsFavorite = app.IsFavorite;
            Publisher = app.Publisher;
            AppDescription = app.Description;
        }

        #endregion

        #region Privates

        /// <summary>
        /// Both branches track the click with the same Id, and the launch update is awaited last,
        /// after the browser or app has been asked to open the link.
        /// </summary>
        private async void DoGoToApp()
        {
            if (OpenInBrowser)
            {
                XService.Instance.WebBrowser.ShowWebPage(Link, true);
                TrackingService.Instance.TrackMyAppsClick(Id);
            }
            else
            {
                XService.Instance.WebBrowser.OpenApp(Link, null);
                TrackingService.Instance.TrackMyAppsClick(Id);
            }
            await MyAppsService.Instance.UpdateAppLaunched(Id);
        }

        private async void DoClickOnFavoriteCommand()
        {
            // The flag flips before any service call so the star changes at once; if
            // AddFavoriteApp or RemoveFavoriteApp throws, the flag stays flipped and
            // FavoriteChangedCommand is not run.
            if (!IsFavorite)
            {
                IsFavorite = true;
                MyAppsService.Instance.ResetCacheKeys();
                await MyAppsService.Instance.AddFavoriteApp(Id);
            }
            else
            {
                IsFavorite = false;
                MyAppsService.Instance.ResetCacheKeys();
                await MyAppsService.Instance.RemoveFavoriteApp(Id);
            }

            // Null-conditional, so an item with no command attached still toggles its favorite
            // without error.
            FavoriteChangedCommand?.Execute(this);
        }

        #endregion
    }
}
