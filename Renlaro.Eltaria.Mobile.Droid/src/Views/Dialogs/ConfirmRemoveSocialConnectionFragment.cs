/*
 * Shows a cancelable confirmation dialog bound to ConfirmRemoveSocialConnectionViewModel. Android
 * calls the overrides in lifecycle order: OnCreateView inflates the bound layout, OnViewCreated
 * themes its container, texts and button, and OnResume sizes the window once the dialog is
 * showing.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs
{
  /// <summary>
  /// Cancelable lets the user dismiss with back or an outside tap.
  /// </summary>
  [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.ConfirmRemoveSocialConnectionFragment")]
    [Preserve(AllMembers = true)]
    public class ConfirmRemoveSocialConnectionFragment : MvxDialogFragment<ConfirmRemoveSocialConnectionViewModel>
    {
        /// <summary>
        /// Public parameterless constructor, needed when Android re-creates the fragment.
        /// </summary>
        public ConfirmRemoveSocialConnectionFragment()
        {
        }

        /// <summary>
        /// Lets the Xamarin runtime wrap an existing Java instance of this fragment.
        /// </summary>
        protected ConfirmRemoveSocialConnectionFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // BindingInflate attaches the fragment's binding context, so the layout's bindings
            // reach the view model; a null root gives the layout no parent.
            var view = this.BindingInflate(Resource.Layout.fragment_confirm_remove_social_connection_dialog, null);

            // Transparent decor background so only the themed layout is drawn.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            var param = Dialog.Window.Attributes;
            // Full width (MATCH_PARENT) and content height (WRAP_CONTENT), applied once the window
            // exists.
            param.Width = Android.Views.ViewGroup.LayoutParams.MatchParent;
            param.Height = Android.Views.ViewGroup.LayoutParams.WrapContent;
            // Assigning the attributes back is what makes the window apply the new width and
            // height.
            Dialog.Window.Attributes = param;
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Nothing to theme when no view was created.
            if (view == null)
            {
                return;
            }

            // View is the same view inflated in OnCreateView, so these id lookups find its
            // children.
            ThemeHelper.FormatDialog(View.FindViewById<RelativeLayout>(Resource.Id.layPopupLayout));

            // Both message texts get the same 15sp normal dialog style.
            ThemeHelper.FormatDialogText(View.FindViewById<TextView>(Resource.Id.txtErrorMessage), Android.Graphics.TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatDialogText(View.FindViewById<TextView>(Resource.Id.txtOkMessage), Android.Graphics.TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatDialogButtonOk(View.FindViewById<TextView>(Resource.Id.btnOkButton));
        }
    }
}
