/*
 * An MvvmCross dialog fragment for GenericConfirmRemoveViewModel. OnCreateView inflates the bound
 * layout on a transparent window, OnResume sets the window to full width each time the dialog
 * resumes, and OnViewCreated styles and binds the texts and wires the two buttons. Each click
 * checks its own action field first and uses the view model's command only when that field is
 * null.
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
    /// Asks the user to confirm: the label, a confirm button (hidden without a confirm label) and a
    /// cancel button. Opened by navigation, the buttons run the view model's commands, which close
    /// it with the answer; a screen showing it itself may give its own actions instead with
    /// ConfigureButtonClicks.
    /// </summary>
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.GenericConfirmRemoveDialogFragment")]
    [Preserve(AllMembers = true)]
    public class GenericConfirmRemoveDialogFragment : MvxDialogFragment<GenericConfirmRemoveViewModel>
    {
        /// <summary>
        /// Both stay null unless ConfigureButtonClicks sets them. Each is checked on its own, so
        /// one button can run a given action while the other keeps its command.
        /// </summary>
        private Action _cancelAction;
        private Action _confirmAction;

        public GenericConfirmRemoveDialogFragment()
        {
        }

        protected GenericConfirmRemoveDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The buttons run these actions instead of the view model's commands.
        /// </summary>
        public void ConfigureButtonClicks(Action cancelAction, Action confirmAction)
        {
            // The click handlers read these fields when a click happens, so this may be called
            // either before or after the view is created.
            _cancelAction = cancelAction;
            _confirmAction = confirmAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            var view = this.BindingInflate(Resource.Layout.fragment_dialog_generic_confirm_remove, null);

            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // The attributes are read, changed and then assigned back, because the window applies
            // them only when they are assigned.
            var param = Dialog.Window.Attributes;
            param.Width = ViewGroup.LayoutParams.MatchParent;
            param.Height = ViewGroup.LayoutParams.WrapContent;
            Dialog.Window.Attributes = param;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
            {
                return;
            }

            // This overrides the presentation attribute: the view model's LightDismiss decides
            // whether back or a tap outside closes the dialog, and true is used when there is no
            // view model.
            Cancelable = ViewModel?.LightDismiss ?? true;

            var label = view.FindViewById<TextView>(Resource.Id.txtLabel);
            var confirmButton = view.FindViewById<TextView>(Resource.Id.btnConfirm);
            var cancelButton = view.FindViewById<TextView>(Resource.Id.btnCancel);

            ThemeHelper.FormatDialogText(label, Android.Graphics.TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatDialogButtonOk(confirmButton);
            ThemeHelper.FormatDialogButtonCancel(cancelButton);

            var set = this.CreateBindingSet<GenericConfirmRemoveDialogFragment, GenericConfirmRemoveViewModel>();
            set.Bind(label).For("Text").To(vm => vm.Label);
            set.Bind(confirmButton).For("Text").To(vm => vm.ConfirmLabel);
            set.Bind(cancelButton).For("Text").To(vm => vm.CancelLabel);
            set.Apply();

            // This is read only once, here; the binding above keeps the button's text up to date
            // but not whether the button is shown.
            confirmButton.Visibility = string.IsNullOrEmpty(ViewModel?.ConfirmLabel) ? ViewStates.Gone : ViewStates.Visible;

            // ViewModel is read when the click happens; with neither an action nor a view model,
            // the click does nothing.
            confirmButton.Click += (sender, e) =>
            {
                if (_confirmAction != null)
                    _confirmAction();
                else
                    ViewModel?.ConfirmCommand.Execute();
            };
            cancelButton.Click += (sender, e) =>
            {
                if (_cancelAction != null)
                    _cancelAction();
                else
                    ViewModel?.CancelCommand.Execute();
            };
        }
    }
}
