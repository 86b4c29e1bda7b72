/*
 * Shows the new date picker view model as a cancelable MvvmCross dialog that wraps its content in
 * both directions. Unlike most dialogs here, it keeps the window's default background and applies
 * no theme formatting; it only inflates and binds its layout.
 */
using System;

using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.ViewModels.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.NewDatePickerDialogFragment")]
    public class NewDatePickerDialogFragment :
            MvxDialogFragment<NewDatePickerViewModel>
    {
        /// <summary>
        /// The parameterless constructor is for Android recreation; the IntPtr overload is for
        /// wrapping an existing Java instance.
        /// </summary>
        public NewDatePickerDialogFragment() { }
        protected NewDatePickerDialogFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fragment_dialog_date_picker, null);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Window attributes are read, set to wrap content and assigned back on every resume.
            var layoutParams = this.Dialog.Window.Attributes;

            layoutParams.Width = ViewGroup.LayoutParams.WrapContent;
            layoutParams.Height = ViewGroup.LayoutParams.WrapContent;

            Dialog.Window.Attributes = layoutParams;
        }
    }
}
