// Stands in for MvvmCross's Android side: the base fragments. Each owns an Android binding context
// whose data context is its view model (set by the presenter, or by whoever makes the fragment);
// OnCreateView gives the context the fragment's layout inflater, and the life-cycle calls pass on
// to the view model: OnCreate -> ViewCreated, OnStart -> ViewAppearing, OnResume -> ViewAppeared,
// OnPause -> ViewDisappearing, OnStop -> ViewDisappeared, OnDestroy -> ViewDestroy; OnDestroyView
// clears the bindings.
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace MvvmCross.Platforms.Android.Views.Fragments
{
    public interface IMvxFragmentView : IMvxView, IMvxBindingContextOwner
    {
        void OnViewModelSet();
    }

    /// <summary>Holds a layout inflater handed over by OnCreateView.</summary>
    public class MvxSimpleLayoutInflaterHolder : IMvxLayoutInflaterHolder
    {
        public MvxSimpleLayoutInflaterHolder(LayoutInflater layoutInflater)
        {
            LayoutInflater = layoutInflater;
        }

        public LayoutInflater LayoutInflater { get; }
    }

    /// <summary>What every MvvmCross fragment does at each step of its life cycle.</summary>
    public static class MvxFragmentViewLifecycle
    {
        public static IMvxBindingContext CreateBindingContext() => new MvxAndroidBindingContext(null, null);

        public static void SetViewModel(IMvxFragmentView view, IMvxViewModel viewModel)
        {
            view.BindingContext.DataContext = viewModel;
            view.OnViewModelSet();
        }

        public static void EnsureBindingContextIsSet(IMvxFragmentView view, LayoutInflater inflater)
        {
            if (view.BindingContext is IMvxAndroidBindingContext context && context.LayoutInflaterHolder == null && inflater != null)
                context.LayoutInflaterHolder = new MvxSimpleLayoutInflaterHolder(inflater);
        }
    }

    public abstract class MvxFragment : Fragment, IMvxFragmentView
    {
        protected MvxFragment()
        {
            BindingContext = MvxFragmentViewLifecycle.CreateBindingContext();
        }

        protected MvxFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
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
            // This stub calls ViewDestroy with no finishing flag, unlike MvvmCross, whose fragment
            // passes whether it is being removed or its activity is finishing.
            ViewModel?.ViewDestroy();
            base.OnDestroy();
        }
    }

    public abstract class MvxFragment<TViewModel> : MvxFragment where TViewModel : class, IMvxViewModel
    {
        protected MvxFragment()
        {
        }

        protected MvxFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new TViewModel ViewModel
        {
            get => base.ViewModel as TViewModel;
            set => base.ViewModel = value;
        }
    }

    public abstract class MvxDialogFragment : AppCompatDialogFragment, IMvxFragmentView
    {
        protected MvxDialogFragment()
        {
            BindingContext = MvxFragmentViewLifecycle.CreateBindingContext();
        }

        protected MvxDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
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

    public abstract class MvxDialogFragment<TViewModel> : MvxDialogFragment where TViewModel : class, IMvxViewModel
    {
        protected MvxDialogFragment()
        {
        }

        protected MvxDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new TViewModel ViewModel
        {
            get => base.ViewModel as TViewModel;
            set => base.ViewModel = value;
        }
    }
}
