using System.Collections.Generic;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Root.Menus
{
    /// <summary>
    /// A group of the grouped menu: its entries by key, in the order they were added.
    /// </summary>
    public class MenuGroupViewModel : MvxNotifyPropertyChanged
    {
        public IDictionary<string, MenuEntryViewModel> Entries { get; } = new Dictionary<string, MenuEntryViewModel>();
    }
}
