/*
 * Shows a caller-supplied list of picker entries and closes by passing the chosen entry's Item to
 * the navigation service. PrepareImpl stores the navigation parameter, Initialize copies its items
 * into the bindable Items collection, and ChooseItemCommand triggers the close. If the view
 * finishes before a choice is made, the pending CloseCompletionSource is cancelled.
 */
using MvvmCross.Commands;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers
{
    public class GenericPickerViewModel : BaseViewModel<GenericPickerViewModel.Navigation, object>
    {
        public class Navigation
        {
            public Navigation(IEnumerable<GenericPickerItemViewModel> items)
            {
                Items = items;
            }

            public IEnumerable<GenericPickerItemViewModel> Items { get; set; }
        }

        private ObservableCollection<GenericPickerItemViewModel> _items;

        public override void ViewDestroy(bool viewFinishing = true)
        {
            OnViewDestroy(viewFinishing);

            base.ViewDestroy(viewFinishing);
        }

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        /// <summary>
        /// A new command instance is built on every read of this property; each one wraps
        /// DoChooseItem.
        /// </summary>
        public IMvxAsyncCommand<GenericPickerItemViewModel> ChooseItemCommand => new MvxAsyncCommand<GenericPickerItemViewModel>(DoChooseItem);

        public ObservableCollection<GenericPickerItemViewModel> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        public Navigation Nav { get; set; }

        /// <summary>
        /// Initialize reads Nav, so this must run first; if it does not, Items ends up as an empty
        /// collection.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        #region Events

        private void OnViewDestroy(bool viewFinishing = true)
        {
            // Only a close that is still pending is cancelled, and only when viewFinishing is
            // true; TrySetCanceled then moves its task to the canceled state.
            if (viewFinishing &&
               CloseCompletionSource != null &&
               !CloseCompletionSource.Task.IsCompleted &&
               !CloseCompletionSource.Task.IsFaulted)
            {
                CloseCompletionSource?.TrySetCanceled();
            }
        }

        #endregion Events


        #region Private Methods

        private Task InitializeLogic()
        {
            // The items are copied into a new ObservableCollection, and a null Nav or null
            // Nav.Items gives an empty list instead of null, e.g. three entries give Items.Count 3
            // and none given gives 0.
            Items = Nav?.Items != null ? new ObservableCollection<GenericPickerItemViewModel>(Nav.Items) : new ObservableCollection<GenericPickerItemViewModel>();

            return Task.CompletedTask;
        }

        private Task DoChooseItem(GenericPickerItemViewModel item)
        {
            // Retourner la valeur de l'élément
            return Services.Navigation.NavigationService.Instance.Close(this, item.Item);
        }

        #endregion Private Methods


    }
}
