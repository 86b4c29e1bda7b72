/*
 * Represents a header row in the audience picker: it fixes its item type to Header through the
 * base constructor and holds a bindable title that is set from the given key.
 */
namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Audience
{
    public class AudiencePickerHeaderViewModel : BaseAudiencePickerItemViewModel
    {
        #region Properties

        private string _title;
        public string Title
        {
            get => _title;
            set { SetProperty(ref _title, value); }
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
