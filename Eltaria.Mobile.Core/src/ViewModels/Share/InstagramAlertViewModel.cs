/*
 * Popup whose result tells the caller whether to continue to Instagram. OkCommand writes the
 * preference only when the box is ticked and then closes with Done; CancelCommand closes with
 * Cancel and leaves the preference as it was.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.ViewModels.Base;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;

namespace Eltaria.Mobile.Core.ViewModels.Share
{
    /// <summary>
    /// Help shown before a picture is handed to Instagram. Continuing closes it with Done, leaving
    /// with Cancel; the user may ask not to see it again.
    /// </summary>
    public class InstagramAlertViewModel : BaseViewModel<InstagramAlertViewModel.Navigation, EnumResult>
    {
        private bool _dontShowAgain;

        public Navigation Nav { get; set; }

        public bool DontShowAgain
        {
            get => _dontShowAgain;
            // Bound to the checkbox; it is read only when OK is pressed.
            set => SetProperty(ref _dontShowAgain, value);
        }

        public IMvxAsyncCommand OkCommand => new MvxAsyncCommand(DoOk);

        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(() => NavigationService.Instance.Close(this, new EnumResult(SimpleResultType.Cancel)));

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        private Task DoOk()
        {
            // Only a ticked box changes the preference; an unticked box never sets it back to
            // true, and cancelling ignores the box.
            if (DontShowAgain)
            {
                PreferencesService.Instance.ShowInstagramHelpPopup = false;
            }

            // Done is returned whether or not the preference changed.
            return NavigationService.Instance.Close(this, new EnumResult(SimpleResultType.Done));
        }

        public class Navigation
        {
            public Navigation(Type viewModelFromType)
            {
                ViewModelFromType = viewModelFromType;
            }

            public Type ViewModelFromType { get; set; }
        }
    }
}
