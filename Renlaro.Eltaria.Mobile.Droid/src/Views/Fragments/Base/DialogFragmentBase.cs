/*
 * Base for MvvmCross dialog fragments hosted by a RootActivity. OnCreateView binding-inflates the
 * subclass's FragmentId layout. OnStart themes an optional SwipeRefreshLayout found by
 * SwipeRefreshId and applies an action bar built with the builder's defaults, and OnStop stops and
 * clears that loader. The soft keyboard is hidden when the view goes, and the generic subclass
 * exposes a typed ViewModel.
 */
using Android.OS;
using Android.Views;
using AndroidX.SwipeRefreshLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base
{
    public abstract class DialogFragmentBase : MvxDialogFragment, IBackPressedAwareFragment, IMvxLayoutInflaterHolder
    {
        protected abstract int FragmentId { get; }

        // Layout
        protected virtual bool ShouldLockDrawerMenu => false;

        /// <summary>
        /// Defaults to 0; when no SwipeRefreshLayout is found for the id, InitLoader and
        /// CleanLoader do nothing.
        /// </summary>
        protected virtual int SwipeRefreshId { get; }

        /// <summary>
        /// Explicit implementation, so MvvmCross can reach the fragment's inflater through
        /// IMvxLayoutInflaterHolder.
        /// </summary>
        LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => base.LayoutInflater;

        /// <summary>
        /// False means the back press is not handled here.
        /// </summary>
        public virtual bool OnBackPressed() => false;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The layout from BindingInflate, not the base result, becomes the view, so bindings
            // attach to it; the null root leaves it unattached here.
            return this.BindingInflate(FragmentId, null);
        }

        public override void OnStart()
        {
            base.OnStart();
            InitLoader();
            // Unlike FragmentBase, there is no HideAll call, so the builder's defaults apply.
            var actionBar = new EltariaActionBarBuilder()
                .Build();
            ((RootActivity)Activity).FormatEltariaMenu(actionBar);
        }

        public override void OnDestroyView()
        {
            ((RootActivity)Activity).HideSoftKeyboard();
            base.OnDestroyView();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        private void InitLoader()
        {
            var swipeRefresh = View.FindViewById<SwipeRefreshLayout>(SwipeRefreshId);
            if (swipeRefresh != null)
            {
                swipeRefresh.SetColorSchemeColors(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
                swipeRefresh.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            }
        }

        /// <summary>
        /// Public so other code can also stop the spinner; OnStop calls it each time the dialog
        /// stops.
        /// </summary>
        public void CleanLoader()
        {
            var swipeRefresh = View.FindViewById<SwipeRefreshLayout>(SwipeRefreshId);
            if (swipeRefresh != null)
            {
                swipeRefresh.Refreshing = false;
                swipeRefresh.DestroyDrawingCache();
                swipeRefresh.ClearAnimation();
            }
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnStop()
        {
            base.OnStop();
            CleanLoader();
        }

        protected virtual void SetSupportActionBarTitle() { }

        protected virtual void SetSupportActionLeftButton() { }

        protected virtual void OnOptionsItemSelected(int itemId) { }
    }

    public abstract class DialogFragmentBase<TViewModel> : DialogFragmentBase
        where TViewModel : MvxViewModel
    {
        public new TViewModel ViewModel
        {
            // For a view model of another type, the as-cast gives null rather than throwing.
            get { return base.ViewModel as TViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
