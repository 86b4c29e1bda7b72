using System;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Root.Menus
{
    /// <summary>
    /// One entry of the side menu: its label, place, visibility, the screen it opens and its kind.
    /// The command receives the type of the view model that opens the screen.
    /// </summary>
    public class MenuEntryViewModel : MvxNotifyPropertyChanged
    {
        private string _label;
        private int _order;
        private bool _shouldBeVisible;

        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }

        public int Order
        {
            get => _order;
            set => SetProperty(ref _order, value);
        }

        public bool ShouldBeVisible
        {
            get => _shouldBeVisible;
            set => SetProperty(ref _shouldBeVisible, value);
        }

        public IMvxAsyncCommand<Type> Command { get; set; }

        public MenuEntryTypeEnum EntryType { get; set; }
    }
}
