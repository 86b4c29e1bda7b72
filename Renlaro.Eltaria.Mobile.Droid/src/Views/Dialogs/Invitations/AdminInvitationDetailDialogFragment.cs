/*
 * Shows invitation details bound to AdminInvitationDetailViewModel, with a recycler list of
 * consent list entries. OnCreateView reports the view to AppLogger and inflates the bound layout,
 * OnViewCreated styles the texts and container and installs a StaticBindableRecyclerAdapter, and
 * OnResume widens the window. The adapter receives a map from item layout id to a
 * StaticBindingSet, which names the views in that layout to restyle.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Invitations;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using View = Android.Views.View;
namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Invitations
{
	[MvxDialogFragmentPresentation(Cancelable = true)]
	[Register("renlaro.eltaria.mobile.droid.views.dialogs.invitations.AdminInvitationDetailDialogFragment")]
	public class AdminInvitationDetailDialogFragment : MvxDialogFragment<AdminInvitationDetailViewModel>
	{
		public AdminInvitationDetailDialogFragment() { }

		protected AdminInvitationDetailDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			AppLogger.Instance.TrackView(this);

			var view = this.BindingInflate(Resource.Layout.dialog_admin_invitation_detail, null);
			Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);
			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			if (view == null) return;
			InitLayout();
		}

		private void InitLayout()
		{
			ThemeHelper.FormatDialogTitle(View.FindViewById<TextView>(Resource.Id.tvAdminEntityName));

			ThemeHelper.FormatDialogText(View.FindViewById<TextView>(Resource.Id.tvInvitationContent));
			// Both support texts reuse the dialog text style, but in italics.
			ThemeHelper.FormatDialogText(View.FindViewById<TextView>(Resource.Id.tvDontSupport), TypefaceStyle.Italic);
			ThemeHelper.FormatDialogText(View.FindViewById<TextView>(Resource.Id.tvSupport), TypefaceStyle.Italic);

			ThemeHelper.FormatDialog(View.FindViewById<ConstraintLayout>(Resource.Id.dialogViewContainer));
			// The adapter shares this fragment's binding context, so item rows bind against the
			// same MvvmCross context.
			View.FindViewById<MvxRecyclerView>(Resource.Id.rvPersonalInvitations).Adapter = new StaticBindableRecyclerAdapter(this.BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
			// The separator line is filled with the theme's list separator colour.
			View.FindViewById<View>(Resource.Id.v_invitation_separator).SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
		}

		private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
		{
			// Keys are item layout resource ids. Dictionary.Add throws on a repeated key, so each
			// layout may appear only once.
			var allBindingSets = new Dictionary<int, StaticBindingSet>();
			var listAdminInvitationDetailBindingSet = new StaticBindingSet();
			listAdminInvitationDetailBindingSet.Bind<TextView>(Resource.Id.tvConsentListName).Do(textView =>
			{
				// Rows inflated from delegate_invitation_consentlist_item get tvConsentListName
				// drawn as dialog text with its size set to 13.
				ThemeHelper.FormatDialogText(textView, size: 13);
			});
			allBindingSets.Add(Resource.Layout.delegate_invitation_consentlist_item, listAdminInvitationDetailBindingSet);
			return allBindingSets;
		}

		public override void OnResume()
		{
			base.OnResume();

			// The window is made full width and content high on resume, when the dialog window is
			// in place.
			var window = Dialog.Window;
			WindowManagerLayoutParams attributes = window.Attributes;
			attributes.Width = ViewGroup.LayoutParams.MatchParent;
			attributes.Height = ViewGroup.LayoutParams.WrapContent;
			window.Attributes = attributes;
		}
	}
}
