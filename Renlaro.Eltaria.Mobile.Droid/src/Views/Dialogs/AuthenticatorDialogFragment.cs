/*
 * An MvvmCross dialog fragment for AuthenticatorViewModel. OnCreateView inflates the layout with
 * binding support and clears the window background; OnViewCreated then styles the label and
 * buttons and binds them to the view model.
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
using Eltaria.Mobile.Core.ViewModels.Access.Authenticator;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs
{
    /// <summary>
    /// Asks, over the sign-in screen, for the code of the user's authenticator app: the code field,
    /// a verify button and a cancel button, which close it with the code or without one. It is not
    /// cancelable otherwise, so sign-in always gets an answer.
    /// </summary>
    [MvxDialogFragmentPresentation(Cancelable = false)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.AuthenticatorDialogFragment")]
    [Preserve(AllMembers = true)]
    public class AuthenticatorDialogFragment : MvxDialogFragment<AuthenticatorViewModel>
    {
        /// <summary>
        /// Android recreates fragments through this parameterless constructor.
        /// </summary>
        public AuthenticatorDialogFragment()
        {
        }

        protected AuthenticatorDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // This call is made for MvvmCross's setup; the view it returns is not used, and the
            // bound layout below is returned instead.
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            var view = this.BindingInflate(Resource.Layout.fragment_dialog_authenticator, null);

            // A transparent window background means only the layout's own background is drawn.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Without a view there is nothing to style or bind.
            if (view == null)
            {
                return;
            }

            var label = view.FindViewById<TextView>(Resource.Id.txtLabel);
            var code = view.FindViewById<EditText>(Resource.Id.editAuthenticatorCode);
            var verifyButton = view.FindViewById<TextView>(Resource.Id.btnConfirm);
            var cancelButton = view.FindViewById<TextView>(Resource.Id.btnCancel);

            ThemeHelper.FormatDialogText(label, Android.Graphics.TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatDialogButtonOk(verifyButton);
            ThemeHelper.FormatDialogButtonCancel(cancelButton);
            // The hint and the cancel text are set once here, not bound, so later changes to them
            // on the view model are not shown.
            code.Hint = ViewModel?.TxtCodePlaceholder;
            cancelButton.Text = Ui.TxtCancelLabel;

            var set = this.CreateBindingSet<AuthenticatorDialogFragment, AuthenticatorViewModel>();
            set.Bind(label).For("Text").To(vm => vm.TxtCodeLabel);
            // MvvmCross binds an EditText's Text both ways, so what the user types updates Code.
            set.Bind(code).For("Text").To(vm => vm.Code);
            set.Bind(verifyButton).For("Text").To(vm => vm.TxtVerifyButton);
            // The verify button takes both its text and its click from the view model.
            set.Bind(verifyButton).For("Click").To(vm => vm.ValidateCommand);
            set.Bind(cancelButton).For("Click").To(vm => vm.CancelCommand);
            // None of the bindings take effect until Apply is called.
            set.Apply();
        }
    }
}
