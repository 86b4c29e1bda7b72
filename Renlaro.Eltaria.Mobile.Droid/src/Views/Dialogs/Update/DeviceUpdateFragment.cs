/*
 * Shows the update notice as a non-cancelable dialog. The layout's views are styled through
 * ThemeHelper, and their texts are bound to the view model's Txt properties. The continue label,
 * disclaimer and button are shown only when CanContinue is true at view creation, and that button
 * runs ContinueCommand. OnResume widens the window to the screen width.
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
using Eltaria.Mobile.Core.ViewModels.Update;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using View = Android.Views.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Update
{
	/// <summary>
	/// Tells the user a newer version is out. Back press and outside touches leave it open; only an
	/// optional update shows the continue part, whose button closes it.
	/// </summary>
	[MvxDialogFragmentPresentation(Cancelable = false)]
	[Register("renlaro.eltaria.mobile.droid.views.dialogs.update.DeviceUpdateFragment")]
	public class DeviceUpdateFragment : MvxDialogFragment<DeviceUpdateViewModel>
	{
		public DeviceUpdateFragment() { }

		protected DeviceUpdateFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Only the bound layout is returned; clearing the decor background leaves the layout's
			// own container background as the visible shape.
			base.OnCreateView(inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.dialog_device_update, null);
			Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);
			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			if (view == null) return;

			var title = view.FindViewById<TextView>(Resource.Id.tvDialogTitle);
			var warning = view.FindViewById<TextView>(Resource.Id.tvDialogSubTitle);
			var redirect = view.FindViewById<TextView>(Resource.Id.tvDialogText);
			var updateButton = view.FindViewById<TextView>(Resource.Id.tvDialogOkButton);
			var continueLabel = view.FindViewById<TextView>(Resource.Id.tvDialogContinue);
			var continueDisclaimer = view.FindViewById<TextView>(Resource.Id.tvDialogContinueDisclaimer);
			var continueButton = view.FindViewById<TextView>(Resource.Id.tvDialogCancelBtn);

			ThemeHelper.FormatDialog(view.FindViewById<LinearLayout>(Resource.Id.llDialogViewContainer));
			ThemeHelper.FormatDialogTitle(title);
			ThemeHelper.FormatDialogSubTitle(warning);
			ThemeHelper.FormatDialogText(redirect);
			ThemeHelper.FormatDialogText(continueLabel);
			ThemeHelper.FormatDialogText(continueDisclaimer);
			ThemeHelper.FormatDialogButtonOk(updateButton);
			// The update button is styled as the confirming button and the continue button as the
			// cancelling one.
			ThemeHelper.FormatDialogButtonCancel(continueButton);

			// The bindings take effect only at Apply, after every Bind is declared.
			var set = this.CreateBindingSet<DeviceUpdateFragment, DeviceUpdateViewModel>();
			set.Bind(title).For("Text").To(vm => vm.TxtTitle);
			set.Bind(warning).For("Text").To(vm => vm.TxtWarning);
			set.Bind(redirect).For("Text").To(vm => vm.TxtRedirect);
			set.Bind(updateButton).For("Text").To(vm => vm.TxtUpdateButton);
			set.Bind(continueLabel).For("Text").To(vm => vm.TxtContinue);
			set.Bind(continueDisclaimer).For("Text").To(vm => vm.TxtContinueDisclaimer);
			set.Bind(continueButton).For("Text").To(vm => vm.TxtContinueButton);
			set.Apply();

			// A forced update is fixed once the dialog opens: its continue part stays hidden.
			var continueVisibility = ViewModel?.CanContinue == true ? ViewStates.Visible : ViewStates.Gone;
			// The chained assignment gives all three continue views the same state; with no view
			// model that state is Gone.
			continueLabel.Visibility = continueDisclaimer.Visibility = continueButton.Visibility = continueVisibility;
			// ViewModel?. makes a tap with no view model do nothing.
			continueButton.Click += (sender, e) => ViewModel?.ContinueCommand.Execute();
		}

		public override void OnResume()
		{
			base.OnResume();

			// Done on resume, once the dialog window exists; writing the attributes back applies
			// full width and content height.
			var attributes = Dialog.Window.Attributes;
			attributes.Width = ViewGroup.LayoutParams.MatchParent;
			attributes.Height = ViewGroup.LayoutParams.WrapContent;
			Dialog.Window.Attributes = attributes;
		}
	}
}
