/*
 * Shows the send invite view model as a cancelable, full-width MvvmCross dialog with a title, an
 * edit text and an OK button. OnCreateView reports the view to AppLogger, then inflates and binds
 * the layout on a transparent window. Once a view exists, OnViewCreated themes the widgets through
 * InitLayout. OnResume sets the window size.
 */
using System;

using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Invitations;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Android.Widget;
using Android.Graphics;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.SendInviteDialogFragment")]
    public class SendInviteDialogFragment :
            MvxDialogFragment<SendInviteViewModel>
    {
        /// <summary>
        /// Root of the inflated layout, set in OnCreateView and returned from it.
        /// </summary>
        private View _view;

        /// <summary>
        /// The parameterless constructor is for Android recreation; the IntPtr overload is for
        /// wrapping an existing Java instance.
        /// </summary>
        public SendInviteDialogFragment() { }
        protected SendInviteDialogFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            _view = this.BindingInflate(Resource.Layout.fragment_dialog_widget_send_invite, null);
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);
            return _view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // InitLayout reads this.View, so it runs only when a view was created.
            if (view == null)
            {
                return;
            }

            this.InitLayout();

        }

        public override void OnResume()
        {
            base.OnResume();

            // Width matches the parent and height wraps the content, applied by assigning
            // Attributes back.
            var layoutParams = this.Dialog.Window.Attributes;

            layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
            layoutParams.Height = ViewGroup.LayoutParams.WrapContent;

            Dialog.Window.Attributes = layoutParams;
        }

        private void InitLayout()
        {
            // This root is a ConstraintLayout rather than the LinearLayout used by most other
            // dialogs here, and it gets the same dialog theme.
            this.View.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.fragment_dialog_widget_send_invite_dialog).FormatDialog();
            this.View.FindViewById<TextView>(Resource.Id.fragment_dialog_widget_send_invite_dialog_button_ok).FormatDialogButtonOk();
            this.View.FindViewById<TextView>(Resource.Id.fragment_dialog_widget_send_invite_dialog_title).FormatDialogTitle();
            this.View.FindViewById<EditText>(Resource.Id.fragment_dialog_widget_send_invite_dialog_edittext).FormatDialogEditText();
        }
    }
}
