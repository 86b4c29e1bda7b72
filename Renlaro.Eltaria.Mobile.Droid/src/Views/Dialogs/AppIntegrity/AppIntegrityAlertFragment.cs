/*
 * Shows a themed alert dialog bound to AppIntegrityAlertViewModel. OnCreateView inflates the bound
 * layout, OnViewCreated recolours its controls through ThemeHelper, and OnResume widens the
 * window. The styling depends on Fragment.View, which is set only once OnCreateView has returned
 * the layout.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.AppIntegrity;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using View = Android.Views.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.AppIntegrity
{
	[MvxDialogFragmentPresentation(Cancelable = true)]
	[Register("renlaro.eltaria.mobile.droid.views.dialogs.appintegrity.AppIntegrityAlertFragment")]
	public class AppIntegrityAlertFragment : MvxDialogFragment<AppIntegrityAlertViewModel>
	{
		public AppIntegrityAlertFragment() { }

		protected AppIntegrityAlertFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			// With Cancelable off, back presses and taps outside the dialog no longer close it,
			// which overrides the attribute's Cancelable = true.
			Cancelable = false;
			base.OnCreateView(inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.dialog_app_integrity_warning, null);
			// A transparent decor view hides the default dialog frame, so only the layout's own
			// background shows.
			Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);
			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			if (view == null) return;

			SetCustomColors();
		}

		public override void OnResume()
		{
			base.OnResume();

			// The window is sized on resume, once the dialog window exists. MatchParent spans the
			// screen width and WrapContent fits the height to the content, because inflating with
			// a null parent drops the root's own size.
			var window = Dialog.Window;
			WindowManagerLayoutParams attributes = window.Attributes;
			attributes.Width = ViewGroup.LayoutParams.MatchParent;
			attributes.Height = ViewGroup.LayoutParams.WrapContent;
			window.Attributes = attributes;
		}

		private void SetCustomColors()
		{
			ThemeHelper.FormatDialog(View.FindViewById<LinearLayout>(Resource.Id.llDialogViewContainer));
			ThemeHelper.FormatDialogTitle(View.FindViewById<TextView>(Resource.Id.tvDialogTitle));
			ThemeHelper.FormatDialogSubTitle(View.FindViewById<TextView>(Resource.Id.tvDialogSubTitle));
			ThemeHelper.FormatDialogText(View.FindViewById<TextView>(Resource.Id.tvDialogText));
			ThemeHelper.FormatDialogCheckBox(View.FindViewById<CheckBox>(Resource.Id.cbWarningIntegrityDislay));
			ThemeHelper.FormatDialogButtonOk(View.FindViewById<TextView>(Resource.Id.tvDialogOkButton));
			ThemeHelper.FormatDialogButtonCancel(View.FindViewById<TextView>(Resource.Id.tvDialogCancelBtn));
			ThemeHelper.FormatDialogButtonOk(View.FindViewById<TextView>(Resource.Id.tvDialogSupportButton));
			// If the layout lacks this ImageView, FindViewById returns null and SetColorFilter
			// throws.
			View.FindViewById<ImageView>(Resource.Id.civAppIntegrityDisplay).SetColorFilter(ThemeService.Instance.PopupButtonColor.ToAndroidColor());
		}
	}
}
