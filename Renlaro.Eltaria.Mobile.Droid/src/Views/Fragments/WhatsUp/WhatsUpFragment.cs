/*
 * Shows the what's-up items as a cancelable popup dialog containing a carousel, on a rounded
 * themed background over a transparent window. Closing by back press or by dismissing the dialog
 * runs ClosePopupCommand. CheckNavBottom, which also runs when the view is destroyed, makes the
 * bottom navigation visible when the fragment at the top of the back stack is a HomeFragment. The
 * carousel's layout params are reset to wrap-content when the view is created and on every scroll
 * change.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;
using Eltaria.Mobile.EmbeddedResources;
using Microsoft.AppCenter.Analytics;
using Serilog;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Environment = System.Environment;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.WhatsUp
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    public class WhatsUpFragment : DialogFragmentBase<WhatsUpPopupViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_whatsupp;
        protected override bool ShouldLockDrawerMenu => false;

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            this.CheckNavBottom();
        }

        /// <summary>
        /// Closes through the view model, restores the bottom navigation when needed, and returns
        /// true so the press is treated as handled.
        /// </summary>
        public override bool OnBackPressed()
        {
            ViewModel.ClosePopupCommand.Execute();
            this.CheckNavBottom();
            return true;
        }

        private void Dialog_DismissEvent(object sender, EventArgs e)
        {
            ViewModel.ClosePopupCommand.Execute();
            this.CheckNavBottom();
        }

        /// <summary>
        /// Does something only when the host is a RootActivity that has a view model; otherwise the
        /// navigation is left unchanged.
        /// </summary>
        private void CheckNavBottom()
        {
            
            if (Activity is not null && Activity is RootActivity && ((RootActivity)Activity).ViewModel is not null)
            {
                var backStackEntryCount = ((RootActivity) Activity).SupportFragmentManager.BackStackEntryCount;

                // An empty back stack has no top entry to inspect.
                if (backStackEntryCount <= 0)
                    {
                        return;
                    }

                    // The top entry is the last one: with 3 entries this reads index 2. Its name
                    // is then used as the tag to find the fragment.
                    var tag = ((RootActivity) Activity).SupportFragmentManager.GetBackStackEntryAt(backStackEntryCount - 1).Name;
                    var fragment = (MvxFragment)((RootActivity) Activity).SupportFragmentManager.FindFragmentByTag(tag);

                    // Only a HomeFragment on top turns the bottom navigation on; no branch here
                    // hides it.
                    if (fragment is HomeFragment)
                    {
                        ((RootActivity) Activity).ViewModel.IsBottomNavigationVisible = true;
                    }

            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // The view is recorded with AppLogger before the base call and before the null check.
            AppLogger.Instance.TrackView(this);
            base.OnViewCreated(view, savedInstanceState);
            if (view is null)
                return;

            this.SetSupportActionBarTitle();

            var carousel = view.FindViewById<MvxCarouselRecyclerView>(Resource.Id.viewWhatsUpListItems_rvWhatsUp);
            carousel.ScrollChange += RecyclerView_ScrollChange;

            var shape = new GradientDrawable();
            shape.SetCornerRadius(50);
            shape.SetColor(ThemeService.Instance.PopupBackgroundColor.ToAndroidColor());
            view.FindViewById<RelativeLayout>(Resource.Id.content).Background = shape;
            // A transparent decor lets the rounded corners, radius 50 pixels, of the content
            // background show instead of the dialog's default window background.
            this.Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);
            // Dismissing the dialog runs the same close path as a back press: ClosePopupCommand,
            // then CheckNavBottom.
            this.Dialog.DismissEvent += Dialog_DismissEvent;

            var parms = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            carousel.LayoutParameters = parms;

        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(string.Empty);
        }

        /// <summary>
        /// Each scroll change gives the carousel fresh wrap-content layout params, so it is laid
        /// out again at wrap-content size.
        /// </summary>
        private void RecyclerView_ScrollChange(object sender, View.ScrollChangeEventArgs e)
        {
            MvxCarouselRecyclerView carousel = (MvxCarouselRecyclerView)sender;

            var parms = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            carousel.LayoutParameters = parms;
        }
    }
}
