/*
 * Base for the main screens hosted by RootActivity. OnCreateView makes the fragment the activity's
 * CurrentFragment, sets the left button and binding-inflates FragmentId on the themed background,
 * and OnViewCreated registers the fragment as a menu provider. Each start selects the drawer
 * entry, themes the loader, hides all action bar items, sets the title and locks or unlocks the
 * drawer. Resume sets the title again, stop resets the loader, and when the view goes the keyboard
 * is hidden and any back-press callback is torn down.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using AndroidX.Activity;
using AndroidX.Core.View;
using AndroidX.SwipeRefreshLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base
{
    public abstract class FragmentBase : MvxFragment, IBackPressedAwareFragment, IMenuProvider
    {
        // Metrics
        protected abstract int FragmentId { get; }
        protected abstract int SelectedMenuEntryId { get; }

        // Layout
        protected virtual bool ShouldLockDrawerMenu => true;

        /// <summary>
        /// Defaults to 0; the loader steps do nothing when no SwipeRefreshLayout matches.
        /// </summary>
        protected virtual int SwipeRefreshId { get; }

        /// <summary>
        /// The back-press handler a screen adds to its activity while its view lives.
        /// </summary>
        protected OnBackPressedCallback _onBackPressedCallback;

        public virtual bool OnBackPressed() => false;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ((RootActivity)Activity).CurrentFragment = this;

            base.OnCreateView(inflater, container, savedInstanceState);

            // By default this shows a back arrow; subclasses may override
            // SetSupportActionLeftButton.
            SetSupportActionLeftButton();

            var samplingRoot = this.BindingInflate(FragmentId, null);
            samplingRoot.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            return samplingRoot;
        }

        /// <summary>
        /// The fragment is the host activity's menu provider while its view lives.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // With no activity, nothing is registered. Passing ViewLifecycleOwner lets AndroidX
            // remove the provider when the view lifecycle is destroyed.
            Activity?.AddMenuProvider(this, ViewLifecycleOwner);
        }

        public virtual void OnCreateMenu(IMenu menu, MenuInflater menuInflater) { }

        /// <summary>
        /// False leaves the menu item unconsumed.
        /// </summary>
        public virtual bool OnMenuItemSelected(IMenuItem menuItem) => false;

        public override void OnStart()
        {
            base.OnStart();
            SelectMenuEntry();
            InitLoader();
            // HideAll hides every action bar item before the title is set.
            var actionBar = new EltariaActionBarBuilder()
                .HideAll()
                .Build();
            ((RootActivity)Activity).FormatEltariaMenu(actionBar);
            SetSupportActionBarTitle();
            if (ShouldLockDrawerMenu)
            {
                ((RootActivity)Activity).LockDrawerMenu();
            }
            else
            {
                ((RootActivity)Activity).UnlockDrawerMenu();
            }
        }

        public override void OnDestroyView()
        {
            ((RootActivity)Activity).HideSoftKeyboard();
            // The handler goes with the view it was added for, and lets go of what it holds.
            (_onBackPressedCallback as BaseOnBackPressedCallback)?.OnDestroy();
            // Null-conditional because a screen need not add a callback; Remove detaches it from
            // the activity's dispatcher.
            _onBackPressedCallback?.Remove();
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
            // On first show OnStart has already set the title, so it is set twice; when coming
            // back from a pause, only this call sets it again.
            SetSupportActionBarTitle();
        }

        public override void OnStop()
        {
            base.OnStop();
            CleanLoader();
        }

        protected virtual void SetSupportActionBarTitle() { }

        protected virtual void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBackArrow();
        }

        protected virtual void OnOptionsItemSelected(int itemId) { }

        protected void SelectMenuEntry()
        {
            // Passes the activity's IsAdminDisplay flag with SelectedMenuEntryId to the
            // SelectMenuEntry extension.
            this.SelectMenuEntry(((RootActivity)Activity).IsAdminDisplay, SelectedMenuEntryId);
        }


    }

    public abstract class FragmentBase<TViewModel> : FragmentBase
        where TViewModel : MvxViewModel
    {
        public new TViewModel ViewModel
        {
            // An as-cast, so this is null when the view model is of another type.
            get { return base.ViewModel as TViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
