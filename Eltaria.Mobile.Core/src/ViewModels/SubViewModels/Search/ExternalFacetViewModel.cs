/*
 * Wraps one external search facet for display. The constructor builds a label from the facet's
 * name and count and copies its auth-error flag and authorization request. It then rewrites that
 * request's URLs in place so that they carry the app's own callback scheme. All properties raise
 * change notifications through SetProperty.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.ExternalSearch;
using System;
using Eltaria.Mobile.Core.ViewModels.Search;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Search
{
    public class ExternalFacetViewModel : MvxViewModel
    {
        #region Fields

        /// <summary>
        /// The search view model this facet belongs to, handed in by the constructor.
        /// </summary>
        private SearchViewModel _parent;
        private string _displayName;
        /// <summary>
        /// Set from the facet's request and then edited in the constructor. Since it is the same
        /// object that Infos holds, the edited URLs are also visible through Infos.
        /// </summary>
        private AuthorizationRequestUrlResponse _authorizationRequest;
        private ExternalSearchFacetInfos _infos;
        private bool _isSelected;
        private bool _hasAuthError;
        #endregion

        #region Properties
        public SearchViewModel Parent
        {
            get => _parent;
            set => SetProperty(ref _parent, value);
        }
        public string DisplayName { get => _displayName; set => SetProperty(ref _displayName, value); }

        public AuthorizationRequestUrlResponse AuthorizationRequest
        {
            get => _authorizationRequest;
            set => SetProperty(ref _authorizationRequest, value);
        }

        public ExternalSearchFacetInfos Infos
        {
            get => _infos;
            set => SetProperty(ref _infos, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
        public bool HasAuthError
        {
            get => _hasAuthError;
            set => SetProperty(ref _hasAuthError, value);
        }
        #endregion
        #region Constructor
        /// <summary>
        /// The infos argument must not be null: its Name is read right after it is stored, so a
        /// null facet throws there.
        /// </summary>
        public ExternalFacetViewModel(ExternalSearchFacetInfos infos, SearchViewModel parent)
        {
            Infos = infos;
            // For Name "Docs" and Count 12 the label is "Docs (12)".
            DisplayName = string.Concat(infos.Name, $" ({infos.Count})");
            Parent = parent;
            HasAuthError = infos.HasAuthenticationError;
            AuthorizationRequest = infos.AuthorizationRequest;
            // Skips the rewrite when there is no request or its URL is null or empty, so the URL
            // stays null or empty in that case.
            if (AuthorizationRequest != null && !String.IsNullOrEmpty(AuthorizationRequest.AuthorizationRequestUrl))
            {
                // Adds the callback scheme as an extra query parameter. For example,
                // ".../auth?x=1" becomes ".../auth?x=1&loginCallbackScheme=eltaria", and
                // ".../auth" becomes ".../auth?loginCallbackScheme=eltaria".
                if (AuthorizationRequest.AuthorizationRequestUrl.Contains("?"))
                {
                    AuthorizationRequest.AuthorizationRequestUrl += "&loginCallbackScheme=eltaria";
                }
                else
                {
                    AuthorizationRequest.AuthorizationRequestUrl += "?loginCallbackScheme=eltaria";
                }
            }
            // The callback URL is rewritten independently of the request URL, so either one can be
            // changed without the other.
            if (AuthorizationRequest != null && !String.IsNullOrEmpty(AuthorizationRequest.CallbackUrl))
            {
                AuthorizationRequest.CallbackUrl = AuthorizationRequest.CallbackUrl.Replace("https","eltaria");
            }
        }
        #endregion
    }
}
