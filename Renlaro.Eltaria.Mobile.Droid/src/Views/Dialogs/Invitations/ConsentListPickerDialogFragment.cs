/*
 * Shows a themed picker, bound to CMSSelectorViewModel, as a recycler list. It is built the same
 * way as the audience picker but with one item layout. OnCreateView logs the view and inflates the
 * bound layout, OnViewCreated themes the list background and installs a
 * StaticBindableRecyclerAdapter, and OnResume widens the window.
 */
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Share.CMS;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using View = Android.Views.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Invitations
{
	[MvxDialogFragmentPresentation(Cancelable = true)]
	[Register("renlaro.eltaria.mobile.droid.views.dialogs.ConsentListPickerDialogFragment")]
	public class ConsentListPickerDialogFragment : MvxDialogFragment<CMSSelectorViewModel>
	{
		public ConsentListPickerDialogFragment() { }

		protected ConsentListPickerDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			AppLogger.Instance.TrackView(this);

			// BindingInflate with a null parent attaches this fragment's bindings but ignores the
			// root's layout size, which OnResume then sets on the window instead.
			var view = this.BindingInflate(Resource.Layout.dialog_consent_list_picker, null);

			Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			// Without a view there is nothing to look up, so layout setup is skipped.
			if (view == null) return;
			InitLayout();
		}

		private void InitLayout()
		{
			var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.rvConsentListPicker);
			// The background must be a GradientDrawable shape, because the following cast feeds
			// SetColor and yields null for any other drawable type. The border comes from the
			// resource and the fill comes from the theme.
			recyclerView.SetBackgroundResource(Resource.Drawable.login_page_background_bordered);

			(recyclerView.Background as GradientDrawable).SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
			recyclerView.Adapter = new StaticBindableRecyclerAdapter(this.BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
		}

		private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
		{
			// The map holds a single entry: rows from delegate_cms_item get tvConsentListName
			// styled with the dialog text defaults, with no size given.
			var allBindingSets = new Dictionary<int, StaticBindingSet>();
			var listConsentListPickerBindingSet = new StaticBindingSet();
			listConsentListPickerBindingSet.Bind<TextView>(Resource.Id.tvConsentListName).Do(textView =>
			{
				ThemeHelper.FormatDialogText(textView);
			});
			allBindingSets.Add(Resource.Layout.delegate_cms_item, listConsentListPickerBindingSet);
			return allBindingSets;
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
	}
}
