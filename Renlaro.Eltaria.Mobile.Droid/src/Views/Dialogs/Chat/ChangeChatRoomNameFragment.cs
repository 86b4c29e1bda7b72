/*
 * Shows a themed dialog, bound to ChangeChatRoomNameViewModel, for editing a chat room's name.
 * OnCreateView inflates the bound layout on a transparent window frame, OnViewCreated styles the
 * title, the name field and two buttons, and OnResume sizes the window to full width.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using View = Android.Views.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Chat
{
	[MvxDialogFragmentPresentation(Cancelable = true)]
	[Register("renlaro.eltaria.mobile.droid.views.dialogs.chat.ChangeChatRoomNameFragment")]
	public class ChangeChatRoomNameFragment : MvxDialogFragment<ChangeChatRoomNameViewModel>
	{
		public ChangeChatRoomNameFragment() { }

		protected ChangeChatRoomNameFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			// The base call's return value is discarded. The view actually shown is the one from
			// BindingInflate, which wires this fragment's bindings to the layout.
			base.OnCreateView(inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.dialog_change_chat_room_name, null);
			Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);
			return view;
		}

		public override void OnResume()
		{
			base.OnResume();
			var window = Dialog.Window;
			WindowManagerLayoutParams attributes = window.Attributes;
			attributes.Width = ViewGroup.LayoutParams.MatchParent;
			attributes.Height = ViewGroup.LayoutParams.WrapContent;
			window.Attributes = attributes;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			// A null view skips styling, since SetCustomColors reads its controls from
			// Fragment.View.
			if (view == null) return;

			SetCustomColors();
		}

		private void SetCustomColors()
		{
			ThemeHelper.FormatDialog(View.FindViewById<ConstraintLayout>(Resource.Id.dialogViewContainer));
			ThemeHelper.FormatDialogTitle(View.FindViewById<TextView>(Resource.Id.tvDialogTitle));
			// The name field gets the dialog edit-text style. Save takes the OK style and Cancel
			// takes the cancel style.
			ThemeHelper.FormatDialogEditText(View.FindViewById<EditText>(Resource.Id.etChatRoomName));
			ThemeHelper.FormatDialogButtonCancel(View.FindViewById<TextView>(Resource.Id.tvCancelDialog));
			ThemeHelper.FormatDialogButtonOk(View.FindViewById<TextView>(Resource.Id.tvSaveDialog));
		}
	}
}
