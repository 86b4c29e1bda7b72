namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Audience
{
    public class AudiencePickerHeaderViewModel : BaseAudiencePickerItemViewModel
    {
        #region Properties

        private string _titre;
        public string Title
        {
            get => _titre;
            set { SetProperty(ref _titre, value); }
        }

        #endregion

        #region Constructor

        public AudiencePickerHeaderViewModel(string key) : base(AudiencePickerItemType.Header)
        {
            // The key is shown as the title exactly as given.
            Title = key;
        }

        #endregion
    }
}
