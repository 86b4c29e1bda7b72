/*
 * Passes a back press to the view model's BackCommand, started without waiting for it to finish,
 * and drops the view model reference when the callback is destroyed.
 */
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks
{
    /// <summary>
    /// Back closes the screen's view model, through its BackCommand.
    /// </summary>
    public class BaseViewModelCloseBackPressedCallback : BaseOnBackPressedCallback
    {
        protected BaseViewModel _vm;

        public BaseViewModelCloseBackPressedCallback(BaseViewModel vm)
        {
            _vm = vm;
        }

        public override void HandleOnBackPressed()
        {
            _vm?.BackCommand.ExecuteAsync();
        }

        public override void OnDestroy()
        {
            // After this, back presses reach no view model and do nothing.
            _vm = null;
        }
    }
}
