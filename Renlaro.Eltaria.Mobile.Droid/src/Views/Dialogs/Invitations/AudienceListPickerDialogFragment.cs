/*
 * Shows a themed audience picker, bound to AudiencePickerViewModel, as a recycler list.
 * OnCreateView logs the view and inflates the bound layout, OnViewCreated gives the list a
 * bordered background recoloured to the theme and installs a StaticBindableRecyclerAdapter, and
 * OnResume widens the window. The adapter's binding map covers two item layouts, so list rows and
 * the bottom-sheet style row are styled differently.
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
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Audience;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using View = Android.Views.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Invitations
{
	[MvxDialogFragmentPresentation(Cancelable = true)]
	[Register("renlaro.eltaria.mobile.droid.views.dialogs.AudienceListPickerDialogFragment")]
	public class AudienceListPickerDialogFragment : MvxDialogFragment<AudiencePickerViewModel>
	{
		public AudienceListPickerDialogFragment() { }

		protected AudienceListPickerDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			AppLogger.Instance.TrackView(this);

			var view = this.BindingInflate(Resource.Layout.dialog_audience_list_picker, null);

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
			var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.rvAudienceListPicker);
			// The drawable resource supplies the border shape, and the next statement replaces
			// only its fill colour. That cast relies on the resource being a GradientDrawable
			// shape: any other drawable makes the cast null, and SetColor then throws.
			recyclerView.SetBackgroundResource(Resource.Drawable.login_page_background_bordered);

			(recyclerView.Background as GradientDrawable).SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
			recyclerView.Adapter = new StaticBindableRecyclerAdapter(this.BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
		}

		private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
		{
			// A row built from delegate_audience_item restyles tvAudienceListName with
			// FormatViewText. A row built from template_bottom_sheet_item_list restyles
			// tvAddAhAudienceList as dialog text at size 18.
			var allBindingSets = new Dictionary<int, StaticBindingSet>();
			var audliencePickerBindingSet = new StaticBindingSet();
			audliencePickerBindingSet.Bind<TextView>(Resource.Id.tvAudienceListName).Do(textView =>
			{
				ThemeHelper.FormatViewText(textView);
			});
			var bottomSheetItemBindingSet = new StaticBindingSet();
			bottomSheetItemBindingSet.Bind<TextView>(Resource.Id.tvAddAhAudienceList).Do(addAudienceTextView =>
			{
				ThemeHelper.FormatDialogText(addAudienceTextView, size: 18);
			});

			// Each layout id is added once, because Dictionary.Add would throw ArgumentException
			// on a repeat.
			allBindingSets.Add(Resource.Layout.delegate_audience_item, audliencePickerBindingSet);
			allBindingSets.Add(Resource.Layout.template_bottom_sheet_item_list, bottomSheetItemBindingSet);

			return allBindingSets;
		}

		public override void OnResume()
		{
			base.OnResume();

			// On resume, once the dialog window exists, the window takes the full screen width and
			// a height fitted to its content.
			var window = Dialog.Window;
			WindowManagerLayoutParams attributes = window.Attributes;
			attributes.Width = ViewGroup.LayoutParams.MatchParent;
			attributes.Height = ViewGroup.LayoutParams.WrapContent;
			window.Attributes = attributes;
		}
	}
}
