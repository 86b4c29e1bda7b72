/*
 * Shows the generic picker view model as a cancelable MvvmCross dialog that fills the parent's
 * width and wraps its height. The window is transparent, so only the themed picker layout is
 * visible.
 */
using System;

using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.ViewModels.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.GenericPickerDialogFragment")]
    public class GenericPickerDialogFragment :
            MvxDialogFragment<GenericPickerViewModel>
    {
        /// <summary>
        /// The parameterless constructor is for Android recreation; the IntPtr overload is for
        /// wrapping an existing Java instance.
        /// </summary>
        public GenericPickerDialogFragment() { }
        protected GenericPickerDialogFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fragment_dialog_generic_picker, null);
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);
            return view;
        }
        public override void OnResume()
        {
            base.OnResume();

            // Reads, resizes and reassigns the window attributes on every resume.
            var layoutParams = this.Dialog.Window.Attributes;

            layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
            layoutParams.Height = ViewGroup.LayoutParams.WrapContent;

            Dialog.Window.Attributes = layoutParams;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Returns early when no view was created. Otherwise the picker container gets the
            // dialog theme.
            if(view == null){
                return;
            }

            this.View.FindViewById<LinearLayout>(Resource.Id.fragment_dialog_picker_layout).FormatDialog();
        }
    }
}
