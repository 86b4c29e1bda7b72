/*
 * Shows a bottom sheet dialog fully expanded on a transparent window and restores the root
 * activity's bottom navigation visibility when the sheet closes. OnCreateView reads the navigation
 * flag from the RootActivity view model and registers the fragment as the dialog's show listener.
 * OnShow then expands the sheet, and OnDismiss writes the saved flag back through ShowBottomNav.
 * The generic subclass only narrows the type of ViewModel.
 */
using Android.OS;
using MvvmCross.DroidX.Material;
using Android.Widget;
using Google.Android.Material.BottomSheet;
using Android.Views;
using Android.Content;
using MvvmCross.ViewModels;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base
{
    public abstract class BottomSheetFragmentBase<TViewModel> : BottomSheetFragmentBase where TViewModel : MvxViewModel
    {
        /// <summary>
        /// Hides the base ViewModel with a typed one. The getter uses an as cast, so a view model
        /// of any other type reads as null.
        /// </summary>
        public new TViewModel ViewModel
        {
            get { return base.ViewModel as TViewModel; }
            set { base.ViewModel = value; }
        }
    }

    public class BottomSheetFragmentBase : MvxBottomSheetDialogFragment, IDialogInterfaceOnShowListener
    {
        /// <summary>
        /// Navigation visibility saved when the view is created. It stays false if no RootActivity
        /// view model was present at that moment.
        /// </summary>
        private bool _shouldShowBottomNav;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            if (Dialog != null)
            {
                Dialog.SetOnShowListener(this);
                Dialog.Window?.DecorView.SetBackgroundResource(global::Android.Resource.Color.Transparent);
            }

            // Saved once per view creation so that ShowBottomNav can put the value back later,
            // whatever it was changed to while the sheet was open.
            if (Activity is RootActivity rootActivity)
            {
                if (rootActivity.ViewModel != null)
                {
                    _shouldShowBottomNav = rootActivity.ViewModel.IsBottomNavigationVisible;
                }
            }
            
            return view;
        }

        public void OnShow(IDialogInterface dialog)
        {
            if (dialog is BottomSheetDialog bottomSheetDialog)
            {
                // design_bottom_sheet is the Material library's container for the sheet content.
                // Setting its behavior to expanded shows the whole sheet at once instead of a
                // collapsed peek.
                if (bottomSheetDialog.FindViewById<FrameLayout>(Resource.Id.design_bottom_sheet) is FrameLayout bottomSheet)
                {
                    BottomSheetBehavior.From(bottomSheet).State = BottomSheetBehavior.StateExpanded;
                }
            }
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            // The base dismissal runs first, then the navigation visibility saved in OnCreateView
            // is restored.
            base.OnDismiss(dialog);
            ShowBottomNav();
        }
        protected void ShowBottomNav()
        {
            if (Activity is RootActivity rootActivity)
            {
                if (rootActivity.ViewModel != null)
                {
                    rootActivity.ViewModel.IsBottomNavigationVisible = _shouldShowBottomNav;
                }
            }
        }  

        /// <summary>
        /// Looks up the same sheet container as OnShow. When the dialog is not a BottomSheetDialog
        /// or the container is not found, nothing changes.
        /// </summary>
        public void DisableDragAction()
        {
            var toDisableView = (Dialog as BottomSheetDialog)?.FindViewById(
                Resource.Id.design_bottom_sheet) as FrameLayout;
            if (toDisableView != null)
                BottomSheetBehavior.From(toDisableView).Draggable = false;
        }
    }
}
