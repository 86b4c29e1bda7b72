/*
 * Messenger messages that ask the Android side to show a view model as a popup dialog. A receiver
 * holds only the non-generic base type and calls ShowPopup with a fragment manager. The generic
 * form then builds a dialog fragment from the layout, the view model and the sender, and shows it.
 */
using AndroidX.Fragment.App;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Renlaro.Eltaria.Mobile.Droid.Views.Dialogs;

namespace Renlaro.Eltaria.Mobile.Droid.Messenging.Messages.Base
{
    public abstract class ShowAndroidPopupRequest : MvxMessage
    {
        /// <summary>
        /// Kept abstract and non-generic so a subscriber can show any popup without knowing the
        /// view model type.
        /// </summary>
        public abstract void ShowPopup(FragmentManager fragmentManager);
        protected ShowAndroidPopupRequest(object sender) : base(sender)
        {
        }
    }

    public class ShowAndroidPopupRequest<T> : ShowAndroidPopupRequest where T : MvxViewModel
    {
        private readonly bool _canBeLightDismissed;
        private readonly int _layoutId;
        private readonly object _rootViewModel;
        private readonly T _viewModel;

        public ShowAndroidPopupRequest(object sender, int layoutId, T viewModel, bool canBeLightDismissed = true, bool showBlurredBackground = false) : base(sender)
        {
            _layoutId = layoutId;
            _viewModel = viewModel;
            // The sender doubles as the root view model handed to the dialog.
            _rootViewModel = sender;
            _canBeLightDismissed = canBeLightDismissed;
        }

        public override void ShowPopup(FragmentManager fragmentManager)
        {
            // When Cancelable is false, the back button and touches outside the dialog do not
            // close it.
            var dialog = new DialogFragment<T>(_layoutId, _viewModel, _rootViewModel) { Cancelable = _canBeLightDismissed };
            dialog.Show(fragmentManager, dialog.Tag);
        }
    }
}
