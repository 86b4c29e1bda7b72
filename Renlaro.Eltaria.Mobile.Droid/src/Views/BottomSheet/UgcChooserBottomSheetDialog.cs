/*
 * Shows a cancelable bottom-sheet dialog bound to UgcChooserViewModel with two lists, one of
 * content choices and one of social networks. After the bound layout is inflated, InitLayout
 * themes the container, the two labels and the separator. It then gives each MvxRecyclerView a
 * StaticBindableRecyclerAdapter built from the fragment's binding context and a map from item
 * layout id to a StaticBindingSet. Each set registers a styling action for the item's name text
 * view.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.DroidX.Material;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using System.Collections.Generic;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.BottomSheet
{
	[MvxDialogFragmentPresentation(Cancelable = true)]
	public class UgcChooserBottomSheetDialog : MvxBottomSheetDialogFragment<UgcChooserViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.UgcChooserDialog, null);

			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			if (view is null)
			{
				return;
			}

			InitLayout();
		}

		private void InitLayout()
		{
			View.FindViewById<LinearLayout>(Resource.Id.ugc_chooser_dialog_container)
			    .SetBackgroundColor(ColorConverterExtension.ToAndroidColor(ThemeService.Instance.ViewsBackgroundColor));
			ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.ugc_chooser_dialog_label_content));
			ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.ugc_chooser_dialog_label_network));
			View.FindViewById<View>(Resource.Id.ugc_chooser_dialog_link_separator)
			    .SetBackgroundColor(ColorConverterExtension.ToAndroidColor(ThemeService.Instance.ListSeparatorColor));
			// The binding context is cast with "as", so the adapter receives null if it is not an
			// IMvxAndroidBindingContext; each list gets its own adapter and binding map.
			View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.ugc_content_choice_dialog_list).Adapter =
				new Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindableRecyclerAdapter(BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetContentStaticBindingSet());
			View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.ugc_social_network_choice_dialog_list).Adapter =
				new Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindableRecyclerAdapter(BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetNetworkStaticBindingSet());
		}

		/// <summary>
		/// Builds a one-entry map for the content list, keyed by the UgcNetworkChoiceListItem
		/// layout id, whose set formats ugc_content_choice_list_name with the theme's text style.
		/// </summary>
		private IDictionary<int, StaticBindingSet> GetContentStaticBindingSet()
		{
			var setList = new Dictionary<int, StaticBindingSet>();

			var bindingSet = new StaticBindingSet();
			bindingSet.Bind<TextView>(Resource.Id.ugc_content_choice_list_name).Do(textView => ThemeHelper.FormatViewText(textView));
			// Dictionary.Add throws on a duplicate key, so each layout id can carry only one
			// binding set.
			setList.Add(Resource.Layout.UgcNetworkChoiceListItem, bindingSet);

			return setList;
		}

		/// <summary>
		/// Same shape as the content map, for the network list: the name text view in the
		/// UgcSocialNetworkChoiceListItem layout gets the theme's text format.
		/// </summary>
		private IDictionary<int, StaticBindingSet> GetNetworkStaticBindingSet()
		{
			var setList = new Dictionary<int, StaticBindingSet>();

			var bindingSet = new StaticBindingSet();
			bindingSet.Bind<TextView>(Resource.Id.ugc_network_choice_list_name).Do(textView => ThemeHelper.FormatViewText(textView));
			setList.Add(Resource.Layout.UgcSocialNetworkChoiceListItem, bindingSet);

			return setList;
		}
	}
}
