/*
 * Hosts the bookmarked-post share dialog. The bound layout holds the choices, and this class only
 * themes it, sizes the window and reacts to the view going away. OnCreateView inflates the layout
 * and clears the window background, and OnResume makes the window full width. OnViewCreated themes
 * the send texts and button, and OnDestroyView runs the view model's cancel command.
 */
using System;

using AndroidX.AppCompat.App;
using AndroidX.ConstraintLayout.Widget;

using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;

using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Ugc.Bookmarks;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Ugc
{
    /// <summary>
    /// Dialog for sharing a bookmarked post: the save / publish now / cancel choice Core offers
    /// when a link or article is bookmarked (UgcChoicePostViewModel).
    /// </summary>
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.ugc.ShareBookmarkPostFragment")]
    public class ShareBookmarkPostFragment : MvxDialogFragment<UgcChoicePostViewModel>
    {
        public ShareBookmarkPostFragment()
        {
        }

        protected ShareBookmarkPostFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);

            var view = this.BindingInflate(Resource.Layout.fragment_sharebookmarkpost, null);

            // A transparent window background leaves only the inflated layout visible.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return view;
        }

        public override void OnDestroyView()
        {
            // Cancel runs whenever the view is destroyed, whichever way the dialog was left; the
            // null check skips it when there is no view model.
            if (ViewModel != null)
            {
                ViewModel.CancelCommand.Execute();
            }

            base.OnDestroyView();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Customize dialog
            var window = Dialog.Window.Attributes;
            window.Width = ViewGroup.LayoutParams.MatchParent;
            window.Height = ViewGroup.LayoutParams.WrapContent;
            // Writing the attributes back applies full width and content height each time the
            // dialog resumes.
            Dialog.Window.Attributes = window;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
                return;

            InitLayout();
        }

        private void InitLayout()
        {
            // Only the style argument is given, so the other formatting parameters keep their
            // defaults.
            this.View.FindViewById<TextView>(Resource.Id.send_copy)
                .FormatViewText(style: Android.Graphics.TypefaceStyle.Normal);

            this.View.FindViewById<TextView>(Resource.Id.send_label)
                .FormatViewText(style: Android.Graphics.TypefaceStyle.Normal);

            // The send row is filled with the theme's views background colour.
            this.View.FindViewById<LinearLayout>(Resource.Id.send_button)
                .SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
        }
    }
}
