// Stands in for MvvmCross's Android side (DroidX, Material): a bottom sheet dialog fragment with a
// binding context and view model, which passes its life-cycle calls to the view model as
// MvxFragment does (see there).
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Google.Android.Material.BottomSheet;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;

namespace MvvmCross.DroidX.Material
{
    public abstract class MvxBottomSheetDialogFragment : BottomSheetDialogFragment, IMvxFragmentView
    {
        protected MvxBottomSheetDialogFragment()
        {
            BindingContext = MvxFragmentViewLifecycle.CreateBindingContext();
        }

        protected MvxBottomSheetDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            BindingContext = MvxFragmentViewLifecycle.CreateBindingContext();
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set => MvxFragmentViewLifecycle.SetViewModel(this, value);
        }

        public virtual void OnViewModelSet()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel?.ViewCreated();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            MvxFragmentViewLifecycle.EnsureBindingContextIsSet(this, inflater);
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
            ViewModel?.ViewAppearing();
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppeared();
        }

        public override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        public override void OnStop()
        {
            ViewModel?.ViewDisappeared();
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            BindingContext?.ClearAllBindings();
            base.OnDestroyView();
        }

        public override void OnDestroy()
        {
            ViewModel?.ViewDestroy();
            base.OnDestroy();
        }
    }

    public abstract class MvxBottomSheetDialogFragment<TViewModel> : MvxBottomSheetDialogFragment where TViewModel : class, IMvxViewModel
    {
        protected MvxBottomSheetDialogFragment()
        {
        }

        protected MvxBottomSheetDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new TViewModel ViewModel
        {
            get => base.ViewModel as TViewModel;
            set => base.ViewModel = value;
        }
    }
}
