/*
 * An MvvmCross dialog fragment for GenericLabelDialogViewModel that shows one bound label and an
 * OK button on a transparent, full-width window.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.ViewModels.Dialogs;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs
{
    /// <summary>
    /// Tells the user something: the label and an OK button closing the dialog. However it closes,
    /// the view model answers its caller with true when the view is destroyed.
    /// </summary>
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.GenericLabelDialogFragment")]
    [Preserve(AllMembers = true)]
    public class GenericLabelDialogFragment : MvxDialogFragment<GenericLabelDialogViewModel>
    {
        public GenericLabelDialogFragment()
        {
        }

        protected GenericLabelDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // The layout is inflated with binding support and no parent, since the dialog provides
            // the window.
            var view = this.BindingInflate(Resource.Layout.fragment_dialog_generic_label, null);

            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return view;
        }

        /// <summary>
        /// As in the confirm dialog, the window attributes are changed and assigned back, so the
        /// window takes the full width and only the height its content needs.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            var param = Dialog.Window.Attributes;
            param.Width = ViewGroup.LayoutParams.MatchParent;
            param.Height = ViewGroup.LayoutParams.WrapContent;
            Dialog.Window.Attributes = param;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Without a view there is nothing to style or bind.
            if (view == null)
            {
                return;
            }

            // Only the label is bound below; nothing here sets the OK button's text.
            var label = view.FindViewById<TextView>(Resource.Id.txtLabel);
            var okButton = view.FindViewById<TextView>(Resource.Id.btnOk);

            ThemeHelper.FormatDialogText(label, Android.Graphics.TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatDialogButtonOk(okButton);

            var set = this.CreateBindingSet<GenericLabelDialogFragment, GenericLabelDialogViewModel>();
            set.Bind(label).For("Text").To(vm => vm.Label);
            set.Apply();

            // OK dismisses the fragment directly, without running any view model command. The
            // Cancelable presentation attribute also lets back or a tap outside close it.
            okButton.Click += (sender, e) => Dismiss();
        }
    }
}
