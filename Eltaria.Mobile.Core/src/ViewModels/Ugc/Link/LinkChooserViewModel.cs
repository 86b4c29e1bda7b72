/*
 * Checks the address typed into a link dialog and passes its normalized form on to the first
 * link-sharing step. Typing clears any shown error. The validate command runs TryGetWebUrl and
 * either sets the error text, or closes this dialog and then navigates with the caller type
 * received in PrepareImpl.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using UgcRes = Eltaria.Mobile.EmbeddedResources.Ugc;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.Link
{
    /// <summary>
    /// Dialog asking for the address of the link to share. A valid web address closes it and opens
    /// the first step of sharing that link; anything else shows the error.
    /// </summary>
    public class LinkChooserViewModel : BaseViewModel<LinkChooserViewModel.Navigation>
    {
        private string _url;
        private string _errorMessage;

        public Navigation Nav { get; set; }

        public string Title => UgcRes.TxtUgcLinkTitle;

        public string UrlHint => UgcRes.TxtUrlHintLabel;

        public string ValidateLabel => UgcRes.TxtUgcLinkValidate;

        public string Url
        {
            get => _url;
            set
            {
                SetProperty(ref _url, value);
                // Editing the address drops the previous error, and through the ErrorMessage
                // setter this also refreshes HasError.
                ErrorMessage = null;
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                SetProperty(ref _errorMessage, value);
                // HasError is computed from ErrorMessage, so its change has to be raised by hand.
                RaisePropertyChanged(() => HasError);
            }
        }

        public bool HasError => !string.IsNullOrEmpty(ErrorMessage);

        public IMvxAsyncCommand ValidateCommand => new MvxAsyncCommand(DoValidate);

        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(() => NavigationService.Instance.Close(this));

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        /// <summary>
        /// A missing scheme is taken as http; only http and https addresses with a host pass.
        /// </summary>
        public static bool TryGetWebUrl(string text, out string url)
        {
            url = null;
            var candidate = text?.Trim();
            if (string.IsNullOrEmpty(candidate))
                return false;
            if (!candidate.Contains("://"))
                candidate = "http://" + candidate;
            if (!Uri.TryCreate(candidate, UriKind.Absolute, out var uri)
                || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                || string.IsNullOrEmpty(uri.Host))
                return false;
            // AbsoluteUri is the normalized form passed on; for instance, a bare host gains a
            // trailing slash.
            url = uri.AbsoluteUri;
            return true;
        }

        private async Task DoValidate()
        {
            if (!TryGetWebUrl(Url, out var url))
            {
                ErrorMessage = UgcRes.TxtUgcLinkInvalid;
                return;
            }

            // The dialog closes before the next step opens. Nav is null when PrepareImpl got no
            // parameter, and then no caller type is passed on.
            await NavigationService.Instance.Close(this);
            await NavigationService.Instance.Navigate<ShareLinkStep1ViewModel, ShareLinkStep1ViewModel.Navigation>(
                new ShareLinkStep1ViewModel.Navigation(url, Nav?.ViewModelFromType));
        }

        public class Navigation
        {
            public Navigation(Type viewModelFromType)
            {
                ViewModelFromType = viewModelFromType;
            }

            public Type ViewModelFromType { get; set; }
        }
    }
}
