/*
 * Pairs a piece of generated content with a draft label and a selection flag. Only IsSelected
 * raises change notifications; DraftLabel and GeneratedContent are plain auto-properties.
 */
using System.Net.Http;
using Eltaria.DataObject.Cognitive;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.ShareAI
{
    public class GeneratedContentExtendedViewModel : MvxNotifyPropertyChanged
    {

        #region Properties

        public string DraftLabel { get; set; }
        public GeneratedContentInfosSdo GeneratedContent { get; set; }
        private bool _isSelected;
       
        #endregion

        #region Constructors

        /// <summary>
        /// New items start selected, so they count as chosen until the flag is cleared.
        /// </summary>
        public GeneratedContentExtendedViewModel(string _draftLabel, GeneratedContentInfosSdo _generatedContent)
        {
            DraftLabel = _draftLabel;
            GeneratedContent = _generatedContent;
            IsSelected = true;
        }

        #endregion
        #region specific properties
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
        #endregion
    }
}
