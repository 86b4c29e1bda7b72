/*
 * Holds a display name paired with an arbitrary object for a picker entry, and raises change
 * notifications when either value is replaced.
 */
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers
{
    public class GenericPickerItemViewModel : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// Both values go through the property setters, so constructing an item also raises change
        /// notifications.
        /// </summary>
        public GenericPickerItemViewModel(string name, object item)
        {
            Name = name;
            Item = item;
        }

        private string _name;
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        private object _item;
        public object Item
        {
            get => _item;
            set => SetProperty(ref _item, value);
        }
    }
}
