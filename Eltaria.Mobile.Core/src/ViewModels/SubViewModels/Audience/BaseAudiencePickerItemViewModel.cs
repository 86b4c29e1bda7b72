using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Audience
{
    /// <summary>
    /// A row of the audience picker; Type tells a header row from an audience row.
    /// </summary>
    public abstract class BaseAudiencePickerItemViewModel : MvxNotifyPropertyChanged
    {
        protected BaseAudiencePickerItemViewModel(AudiencePickerItemType type)
        {
            Type = type;
        }

        public AudiencePickerItemType Type { get; }
    }
}
