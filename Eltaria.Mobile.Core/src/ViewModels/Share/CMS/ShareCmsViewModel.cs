/*
 * Wraps one share-CMS record as a bindable view model. Every value is set once at construction
 * through InitData and is exposed through a private setter that raises change notification. The
 * post-specific constructor also sets the already-shared flag and its label before InitData runs.
 * Changing IsConsentDone through its setter starts a background call that adds or removes consent
 * for this record's Id. InitData seeds the consent flag through the field instead, so loading a
 * record never starts such a call.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.ShareCMS;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Share;
using System;
using System.Threading.Tasks;
using Eltaria.DataObject.Media;

namespace Eltaria.Mobile.Core.ViewModels.Share.CMS
{
    public class ShareCmsViewModel : MvxViewModel
    {
        private string _imageUrl;
        private string _webSiteLink;
        private bool _canEditTexts;
        private bool _isAlreadyShared;
        private bool _isConsentDone;
        private string _name;
        private string _alreadySharedTxt;
        private bool _isConsentRequired;
        private Guid _id;

        public string ImageUrl
        {
            get 
            { 
                return _imageUrl; 
            }
            private set 
            {
                SetProperty(ref _imageUrl, value,"ImageUrl");
            }
        }
        public string WebSiteLink
        {
            get 
            { 
                return _webSiteLink; 
            }
            private set
            {
                SetProperty(ref _webSiteLink, value,"WebSiteLink") ;
            }
        }
        public bool CanEditTexts
        {
            get 
            { 
                return _canEditTexts; 
            }
            private set 
            {
                SetProperty(ref _canEditTexts, value,"CanEditTexts");
            }
        }
        public bool IsAlreadyShared
        {
            get 
            {
                return _isAlreadyShared;
            }
            private set
            {
                SetProperty(ref _isAlreadyShared, value,"IsAlreadyShared");
            }
        }
        public bool IsConsentDone
        {
            get
            {
                return _isConsentDone;
            }
            private set
            {
                // The service call runs only on an actual change, but the notification below is
                // raised every time, so a view that sets the same value again is still refreshed.
                if (_isConsentDone != value)
                {
                    _isConsentDone = value;
                    DoToggleConsent(value);
                }
                RaisePropertyChanged(() => IsConsentDone);
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            private set
            {
                SetProperty(ref _name, value,"Name");
            }
        }
        public string AlreadySharedTxt
        {
            get
            {
                return _alreadySharedTxt;
            }
            private set
            {
                SetProperty(ref _alreadySharedTxt, value,"AlreadySharedTxt");
            }
        }
        public bool IsConsentRequired
        {
            get
            {
                return _isConsentRequired;
            }
            private set
            {
                SetProperty(ref _isConsentRequired, value,"IsConsentRequired");
            }
        }
        public Guid Id
        {
            get
            {
                return _id;
            }
            private set
            {
                SetProperty(ref _id, value,"Id");
            }
        }
        public ShareCmsViewModel(FrontShareCmsByPostSdo cms)
        {
            // Any positive share count marks the record as already shared: Shares 0 gives false
            // and Shares 3 gives true. A null cms throws here, before InitData is reached.
            IsAlreadyShared = cms.Shares > 0;
            
            AlreadySharedTxt = cms.AlreadySharedText;
            InitData(cms);
        }

        public ShareCmsViewModel(FrontShareCmsSdo cms)
        {
            InitData(cms);
        }

        private void InitData(FrontShareCmsSdo cms)
        {
            // Writing the backing field instead of IsConsentDone keeps the initial load from
            // calling AddConsent or RemoveConsent on the service.
            _isConsentDone = cms.IsConsentDone;
            Name = cms.Name;
            IsConsentRequired = cms.IsConsentRequired;
            // Id must be assigned before ImageUrl, since the medium-size image URL is built from
            // it.
            Id = cms.ScsId;
            ImageUrl = ImageCdnService.Instance.GetCmsMediaUrlFromId(Id, MediaSize.Medium);
            CanEditTexts = cms.CanEditTexts;
            WebSiteLink = cms.WebsiteLink;
        }

        private void DoToggleConsent(bool value)
        {
            // Both branches start the service call on the thread pool without awaiting it, so the
            // setter returns at once and the outcome of the call is not observed here.
            if (value)
            {
                Task.Run(() => ShareCMSService.Instance.AddConsent(Id));
            }
            else
            {
                Task.Run(() => ShareCMSService.Instance.RemoveConsent(Id));
            }
        }
    }
}
