/*
 * Shows a dialog for ShareByMailTypeChooserViewModel, inflated from fragment_customdialog3 with
 * bindings and a themed container, title and message. While shown, it fills the full width with
 * its height fitted to the content. It dismisses itself as soon as it is paused.
 */
using System;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Share
{
    /// <summary>
    /// Presented as a cancelable dialog, so the back key or a touch outside can dismiss it.
    /// </summary>
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.Share.ShareByMailDialogFragment")]
    [Preserve(AllMembers = true)]
    public class ShareByMailDialogFragment : MvxDialogFragment<ShareByMailTypeChooserViewModel>
    {
        public ShareByMailDialogFragment()
        {
        }

        protected ShareByMailDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            var view = this.BindingInflate(Resource.Layout.fragment_customdialog3, null);
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
          
            // The params are assigned back after editing so the window applies the new size.
            var param = Dialog.Window.Attributes;
            param.Width = Android.Views.ViewGroup.LayoutParams.MatchParent;
            param.Height = Android.Views.ViewGroup.LayoutParams.WrapContent;
            Dialog.Window.Attributes = param;
        }

        public override void OnPause()
        {
            // Dismissing on every pause means the chooser is not shown again when the screen
            // resumes, for example after another activity came to the front.
            base.OnPause();

            // Do not delete this line
            this.Dismiss();
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // A null view means nothing was inflated, so styling is skipped.
            if (view == null)
            {
                return;
            }

            ThemeHelper.FormatDialog(View.FindViewById<LinearLayout>(Resource.Id.MainLayout));
            // The title gets the same plain text styling as the message, normal weight and size
            // 15, not the dialog title style.
            ThemeHelper.FormatDialogText(View.FindViewById<TextView>(Resource.Id.Message), Android.Graphics.TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatDialogText(View.FindViewById<TextView>(Resource.Id.Title), Android.Graphics.TypefaceStyle.Normal, 15f);
        }
    }
}
