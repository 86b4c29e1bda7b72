/*
 * Backs a screen that lists the share-CMS records of a post, split into those that require consent
 * and those that do not. PrepareImpl receives a Navigation holding the records and display texts,
 * turns the records into ShareCmsViewModel items for the two lists and sets a visibility flag for
 * each block. CloseCommand closes the screen and returns every item view model in a ConsentResult,
 * so the caller gets the same instances that were shown.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.ShareCMS;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Share.CMS
{
    public class ShareToCMSConsentViewModel : BaseViewModel<ShareToCMSConsentViewModel.Navigation, ShareToCMSConsentViewModel.ConsentResult>
    {
        #region Properties
        /// <summary>
        /// The expression body builds a new command on every read of the property, so two reads
        /// return two distinct command instances.
        /// </summary>
        public IMvxAsyncCommand CloseCommand => new MvxAsyncCommand(DoClose);

        private List<ShareCmsViewModel> _consentConfigsList;
        public List<ShareCmsViewModel> ConsentConfigsList
        {
            get { return _consentConfigsList; }
            set { SetProperty(ref _consentConfigsList, value, "ConsentConfigsList"); }
        }

        private List<ShareCmsViewModel> _noConsentConfigsList;
        public List<ShareCmsViewModel> NoConsentConfigsList
        {
            get { return _noConsentConfigsList; }
            set { SetProperty(ref _noConsentConfigsList, value, "NoConsentConfigsList"); }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value, "Title"); }
        }

        private string _consentSubTitle;
        public string ConsentSubTitle
        {
            get { return _consentSubTitle; }
            set { SetProperty(ref _consentSubTitle, value, "ConsentSubTitle"); }
        }

        private string _noConsentSubTitle;
        public string NoConsentSubTitle
        {
            get { return _noConsentSubTitle; }
            set { SetProperty(ref _noConsentSubTitle, value, "NoConsentSubTitle"); }
        }

        private bool _shouldDisplayConsentBlock;
        public bool ShouldDisplayConsentBlock
        {
            get { return _shouldDisplayConsentBlock; }
            set { SetProperty(ref _shouldDisplayConsentBlock, value, "ShouldDisplayConsentBlock"); }
        }

        private bool _shouldDisplayNoConsentBlock;
        public bool ShouldDisplayNoConsentBlock
        {
            get { return _shouldDisplayNoConsentBlock; }
            set { SetProperty(ref _shouldDisplayNoConsentBlock, value, "ShouldDisplayNoConsentBlock"); }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set { SetProperty(ref _description, value, "Description"); }
        }

        private string _noConsentDescription;
        public string NoConsentDescription
        {
            get { return _noConsentDescription; }
            set { SetProperty(ref _noConsentDescription, value, "NoConsentDescription"); }
        }
        #endregion
        #region Navigation
        protected Navigation Nav { get; set; }
        /// <summary>
        /// A null CmsList or Texts in the parameter makes this method throw before all properties
        /// are set.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
            Description = parameter.Texts.Description;
            NoConsentDescription = parameter.Texts.DescriptionNoConsent;
            Title = parameter.Texts.Title;
            // Each record lands in exactly one list, because the two filters test
            // IsConsentRequired and its negation.
            ConsentConfigsList = parameter.CmsList.Where(c => c.IsConsentRequired).ToViewModels().ToList();
            NoConsentConfigsList = parameter.CmsList.Where(c => !c.IsConsentRequired).ToViewModels().ToList();
            // These flags read the lists just built, so they must come after the assignments
            // above; an empty list hides its block.
            ShouldDisplayConsentBlock = ConsentConfigsList.Any();
            ShouldDisplayNoConsentBlock = NoConsentConfigsList.Any();
            ConsentSubTitle = parameter.Texts.SubTitleConsent;
            NoConsentSubTitle = parameter.Texts.SubTitleNoConsent;
        }

        private Task DoClose()
        {
            // The result lists the consent-required items first and then the others, not in the
            // original order: records A (no consent), B (required) and C (no consent) come back as
            // B, A, C.
            return NavigationService.Instance.Close(
                this,
                new ConsentResult { CmsList = ConsentConfigsList.Concat(NoConsentConfigsList).ToList() }
            );
        }

        #endregion
        /// <summary>
        /// Carries the records and texts into PrepareImpl; the constructor stores the given list
        /// and texts objects by reference.
        /// </summary>
        public class Navigation
        {            
            public List<FrontShareCmsByPostSdo> CmsList { get; set; }
            public FrontShareCmsConsentTextsSdo Texts { get; set; }
            private Navigation(List<FrontShareCmsByPostSdo> cms)
            {

            }
            public Navigation(List<FrontShareCmsByPostSdo> cms, FrontShareCmsConsentTextsSdo texts)
            {
                CmsList = cms;
                Texts = texts;
            }
        }
        /// <summary>
        /// Returned on close; its list holds the same ShareCmsViewModel instances built in
        /// PrepareImpl.
        /// </summary>
        public class ConsentResult
        {
            public List<ShareCmsViewModel> CmsList { get; set; }
        }
    }
}
