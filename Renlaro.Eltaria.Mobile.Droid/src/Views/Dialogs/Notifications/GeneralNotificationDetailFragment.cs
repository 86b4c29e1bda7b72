/*
 * Shows a notification detail dialog bound to GeneralNotificationDetailViewModel. OnCreateView
 * logs the view and inflates the bound layout, OnResume widens the window, and OnViewCreated
 * styles the title and text and gives the container a rounded, theme-coloured background.
 */
using System;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using View = Android.Views.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Notifications
{
	[MvxDialogFragmentPresentation(Cancelable = true)]
	[Register("renlaro.eltaria.mobile.droid.views.dialogs.notifications.GeneralNotificationDetailFragment")]
	public class GeneralNotificationDetailFragment : MvxDialogFragment<GeneralNotificationDetailViewModel>
	{
		/// <summary>
		/// Holds the same view that OnCreateView returns.
		/// </summary>
		private View _view;

		public GeneralNotificationDetailFragment() { }

		protected GeneralNotificationDetailFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			AppLogger.Instance.TrackView(this);

			_view = this.BindingInflate(Resource.Layout.dialog_notification_detail, null);

			Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

			return _view;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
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
			if (view == null) return;
			// FormatDialog runs first. The background assigned a few lines below replaces whatever
			// background it gave the container, since setting Background overwrites the previous
			// drawable.
			ThemeHelper.FormatDialog(View.FindViewById<LinearLayout>(Resource.Id.dialogViewContainer));
			ThemeHelper.FormatDialogTitle(View.FindViewById<TextView>(Resource.Id.tvDialogTitle));

			// The body text uses the FormatViewWhatsupDescText style instead of the dialog text
			// style.
			ThemeHelper.FormatViewWhatsupDescText(View.FindViewById<TextView>(Resource.Id.tvDialogText));

			// A new GradientDrawable is built here rather than taken from a resource. Its corner
			// radius of 50 is in pixels, so the curve looks smaller on denser screens, and its
			// fill is the theme's popup background colour.
			var mShape = new GradientDrawable();
			mShape.SetCornerRadius(50);
			mShape.SetColor(ThemeService.Instance.PopupBackgroundColor.ToAndroidColor());
			View.FindViewById<LinearLayout>(Resource.Id.dialogViewContainer).Background = mShape;
		}
	}
}
