/*
 * Reads ForceUpdate once in PrepareImpl and derives from it which texts and which continue action
 * the update screen offers.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Update
{
    /// <summary>
    /// Tells the user a newer version of the app is out. A forced update cannot be dismissed; an
    /// optional one can be, and the app goes on.
    /// </summary>
    public class DeviceUpdateViewModel : BaseViewModel<DeviceUpdateViewModel.Navigation>
    {
        /// <summary>
        /// Set only in PrepareImpl; the derived texts and CanContinue are not re-raised when it
        /// changes.
        /// </summary>
        public bool ForceUpdate { get; private set; }

        public string TxtTitle => DeviceUpdateStrings.TxtUpdateWarningTitle;

        public string TxtWarning => DeviceUpdateStrings.TxtUpdateWarningLabel;

        public string TxtRedirect => DeviceUpdateStrings.TxtUpdateRedirectLabel;

        public string TxtUpdateButton => DeviceUpdateStrings.TxtUpdateButtonLabel;

        /// <summary>
        /// A forced update returns null for the continue texts, which hides them.
        /// </summary>
        public string TxtContinue => ForceUpdate ? null : DeviceUpdateStrings.TxtUpdateContinueLabel;

        public string TxtContinueDisclaimer => ForceUpdate ? null : DeviceUpdateStrings.TxtContinueDisclaimerLabel;

        public string TxtContinueButton => DeviceUpdateStrings.TxtContinueButtonLabel;

        public bool CanContinue => !ForceUpdate;

        public IMvxAsyncCommand ContinueCommand => new MvxAsyncCommand(DoContinue);

        protected override void PrepareImpl(Navigation parameter)
        {
            // A missing parameter is treated as an optional update.
            ForceUpdate = parameter?.ForceUpdate ?? false;
        }

        private Task DoContinue()
        {
            // When the update is forced, Continue does nothing even if the command is invoked, so
            // the screen stays open; otherwise the screen closes and the app goes on.
            return ForceUpdate ? Task.CompletedTask : NavigationService.Instance.Close(this);
        }

        public class Navigation
        {
            public bool ForceUpdate { get; set; }
        }
    }
}
