/*
 * Abstract MvvmCross fragment base that assumes its host activity is a RootActivity and casts to
 * it throughout. OnCreateView selects the menu entry, registers itself as the activity's current
 * fragment and sets the back arrow. It then inflates the subclass layout with bindings and paints
 * the theme background. OnStart unlocks the toolbar, tints the swipe-refresh spinner, hides every
 * action bar item and locks or unlocks the drawer. OnResume sets the title, and OnStop stops any
 * running refresh spinner.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Google.Android.Material.FloatingActionButton;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [Register("renlaro.eltaria.mobile.droid.views.fragments.OldFragmentBase")]
    public abstract class OldFragmentBase: MvxFragment, IBackPressedAwareFragment
    {
        /// <summary>
        /// Layout resource that OnCreateView inflates and binds.
        /// </summary>
        protected abstract int FragmentId { get; }
        /// <summary>
        /// Passed with the activity's admin flag to the SelectMenuEntry extension each time the
        /// view is created.
        /// </summary>
        protected abstract int SelectedMenuEntryId { get; }

        #region Settable if default values are not OK
        protected virtual bool ShouldLockDrawerMenu
        {
            get { return true; }
        }

        /// <summary>
        /// Defaults to 0 unless overridden; InitLoader and CleanLoader look the swipe layout up by
        /// this id and do nothing when it is not found.
        /// </summary>
        protected virtual int SwipeRefreshId { get; }
        #endregion

        /// <summary>
        /// Returning false leaves back handling to the caller; subclasses return true to consume
        /// the press.
        /// </summary>
        public virtual bool OnBackPressed()
        {
            return false; //default behaviour
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            SelectMenuEntry();

            ((RootActivity)Activity).CurrentFragment = this;

            base.OnCreateView(inflater, container, savedInstanceState);

            SetSupportActionLeftButton();

            // Inflates with a null root, so nothing is attached to the container here; MvvmCross
            // binds the resulting view to the fragment's binding context.
            var view = this.BindingInflate(FragmentId, null);

            view.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            ((RootActivity)this.Activity).LockToolbar(false);

            InitLoader();

            // All action bar items are hidden on every start, so a subclass that needs items must
            // format the menu again after base.OnStart.
            var eltariaActionBar = new EltariaActionBarBuilder().HideAll().Build(); 
            ((RootActivity) Activity).FormatEltariaMenu(eltariaActionBar);

            if(ShouldLockDrawerMenu)
            {
                ((RootActivity)Activity).LockDrawerMenu();
            }
            else
            {
                   ((RootActivity)Activity).UnlockDrawerMenu();
            }
        }

        private void InitLoader()
        {
            // View exists here because OnCreateView has run; swipe is null when the layout has no
            // view with SwipeRefreshId.
            var swipe = View.FindViewById<MvvmCross.DroidX.MvxSwipeRefreshLayout>(SwipeRefreshId);

            swipe?.SetColorSchemeColors(
                ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
        }

        public void CleanLoader()
        {
            var swipe = View.FindViewById<MvvmCross.DroidX.MvxSwipeRefreshLayout>(SwipeRefreshId);

            if (swipe != null)
            {
                // Clearing Refreshing on stop keeps a spinner from a load still in progress from
                // showing when the fragment comes back.
                swipe.Refreshing = false;
                swipe.DestroyDrawingCache();
                swipe.ClearAnimation();
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            SetSupportActionBarTitle();
        }

        public override void OnStop()
        {
            base.OnStop();
            CleanLoader();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            ((RootActivity)Activity).HideSoftKeyboard();
        }

        protected virtual void SetSupportActionBarTitle()
        {

        }

        protected virtual void SetSupportActionLeftButton()
        {
            ((RootActivity) Activity).SetBackArrow();
        }

        protected virtual void OnOptionsItemSelected(int itemId)
        {

        }

        protected void SelectMenuEntry()
        {
            this.SelectMenuEntry(((RootActivity) Activity).IsAdminDisplay, SelectedMenuEntryId);
        }
    }

    public abstract class OldFragmentBase<TViewModel> : OldFragmentBase
       where TViewModel : BaseViewModel
    {
        /// <summary>
        /// Hides MvxFragment.ViewModel with a typed one; the `as` cast yields null rather than
        /// throwing when the bound view model is another type.
        /// </summary>
        public new TViewModel ViewModel
        {
            get { return base.ViewModel as TViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
