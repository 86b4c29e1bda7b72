// Stands in for MvvmCross's Android side: the base activity. It owns an Android binding context whose
// data context is its view model; OnCreate makes sure setup has run, takes the view model handed
// over by the presenter (or loads the one its type names) and tells it ViewCreated; the later
// life-cycle calls pass on to it: OnStart -> ViewAppearing, OnResume -> ViewAppeared,
// OnPause -> ViewDisappearing, OnStop -> ViewDisappeared, OnDestroy -> ViewDestroy. The
// activity lifetime listener hears each step.
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Views
{
    public interface IMvxAndroidView : IMvxView, IMvxBindingContextOwner, IMvxLayoutInflaterHolder
    {
    }

    public abstract class MvxActivity : AppCompatActivity, IMvxAndroidView
    {
        protected MvxActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this, this);
        }

        protected MvxActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            BindingContext = new MvxAndroidBindingContext(this, this);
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
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        /// <summary>Inflates the layout through the binding context and shows it.</summary>
        public override void SetContentView(int layoutResId)
        {
            var view = this.BindingInflate(layoutResId, null);
            SetContentView(view);
        }

        protected override void OnCreate(Bundle bundle)
        {
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            base.OnCreate(bundle);
            if (ViewModel == null)
            {
                var viewModel = MvxAndroidViewModelHandover.TakeOrLoad(Intent, GetType());
                if (viewModel != null)
                    ViewModel = viewModel;
            }
            Listener?.OnCreate(this, bundle);
            ViewModel?.ViewCreated();
            if (Mvx.IoCProvider.TryResolve<IMvxAndroidViewPresenter>(out var presenter))
                (presenter as MvxAndroidViewPresenter)?.ShowPendingFragments(this);
        }

        protected override void OnStart()
        {
            base.OnStart();
            Listener?.OnStart(this);
            ViewModel?.ViewAppearing();
        }

        protected override void OnResume()
        {
            base.OnResume();
            Listener?.OnResume(this);
            ViewModel?.ViewAppeared();
        }

        protected override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            Listener?.OnPause(this);
            base.OnPause();
        }

        protected override void OnStop()
        {
            ViewModel?.ViewDisappeared();
            Listener?.OnStop(this);
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            ViewModel?.ViewDestroy(IsFinishing);
            Listener?.OnDestroy(this);
            BindingContext?.ClearAllBindings();
            base.OnDestroy();
        }

        private static IMvxAndroidActivityLifetimeListener Listener
            => Mvx.IoCProvider != null && Mvx.IoCProvider.TryResolve<IMvxAndroidActivityLifetimeListener>(out var listener) ? listener : null;
    }

    public abstract class MvxActivity<TViewModel> : MvxActivity where TViewModel : class, IMvxViewModel
    {
        protected MvxActivity()
        {
        }

        protected MvxActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}
