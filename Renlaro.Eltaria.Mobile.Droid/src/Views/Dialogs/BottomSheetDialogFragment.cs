using Android.OS;
using Android.Views;
using MvvmCross.DroidX.Material;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs
{
    /// <summary>
    /// Describe the BottomSheetDialogFragment. This Class enable to display simple fragment in a bottom sheet dialog.
    /// Ideal to display selection or reclicking 
    /// </summary>
    /// <typeparam name="T">A MvxViewModel</typeparam>
    public class BottomSheetDialogFragment<T> : MvxBottomSheetDialogFragment<T> where T : MvxViewModel
    {
        private readonly int _layoutId;
        /// <summary>
        /// Constructor for the BottomSheetDialogFragment.
        /// </summary>
        /// <param name="layoutId">Layout defined by the calling ViewModel</param>
        /// <param name="viewModel">Inherited from MvxViewModel</param>
        public BottomSheetDialogFragment(int layoutId, T viewModel)
        {
            // The layout is chosen by the caller, so one generic class serves every sheet; a zero
            // or unknown id fails only at inflation.
            _layoutId = layoutId;
            // The view model is assigned directly instead of being resolved by MvvmCross, so the
            // sheet shares the caller's instance and its state.
            ViewModel = viewModel;
        }
        /// <summary>
        /// Create the view given a specific layout.
        /// </summary>
        /// <param name="inflater"></param>
        /// <param name="container"></param>
        /// <param name="savedInstanceState"></param>
        /// <returns>A Android View</returns>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The binding context is inflated with a null root, so the layout's own root
            // parameters are not applied against the sheet container.
            return this.BindingInflate(_layoutId, null);
        }
    }
}
