using AndroidX.Fragment.App;
using Renlaro.Eltaria.Mobile.Droid.Views.Dialogs;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Messenging.Messages.Base
{
    /// <summary>
    /// Describe the ShowAndroidBottomSheetRequest and ShowAndroidBottomSheetRequest(T)
    /// </summary>
    public abstract class ShowAndroidBottomSheetRequest : MvxMessage
    {
        /// <summary>
        /// Subscribers supply their own fragment manager, so the message carries no Android context
        /// of its own.
        /// </summary>
        public abstract void ShowBottomSheet(FragmentManager fragmentManager);
        protected ShowAndroidBottomSheetRequest(object sender) : base(sender)
        {
        }
    }
    /// <summary>
    /// Describe the ShowAndroidBottomSheetRequest(T)
    /// </summary>
    /// <typeparam name="T">A MvxViewModel</typeparam>
    public class ShowAndroidBottomSheetRequest<T> : ShowAndroidBottomSheetRequest where T : MvxViewModel
    {
        /// <summary>
        /// Layout and view model are held until a subscriber shows the sheet, then handed to the
        /// fragment as they are.
        /// </summary>
        private readonly int _layoutId;
        private readonly T _viewModel;
        /// <summary>
        /// Constructor of the ShowAndroidBottomSheetRequest
        /// </summary>
        /// <param name="sender">A vViewModel</param>
        /// <param name="layoutId">The layoutId id the id used as param of the BottomSheetDialogFragment</param>
        public ShowAndroidBottomSheetRequest(object sender, int layoutId, T viewModel) : base(sender)
        {
            _layoutId = layoutId;
            _viewModel = viewModel;
        }
        public override void ShowBottomSheet(FragmentManager fragmentManager)
        {
            var bottomSheet = new BottomSheetDialogFragment<T>(_layoutId, _viewModel);
            // The tag is read from a fragment that has not been shown yet, so it is passed before
            // any tag is set, and repeated shows are not told apart by tag.
            bottomSheet.Show(fragmentManager, bottomSheet.Tag);
        }
    }
}
