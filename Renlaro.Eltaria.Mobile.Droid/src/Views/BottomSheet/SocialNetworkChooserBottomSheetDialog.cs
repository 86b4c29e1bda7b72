/*
 * Presents a cancelable bottom-sheet dialog bound to SocialNetworkChooserViewModel. OnCreateView
 * inflates the SocialNetworkChooser layout through the binding context. Once the view exists,
 * OnViewCreated calls InitLayout, which paints the container and link separator with theme colours
 * and applies the theme's title and link styles.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.DroidX.Material;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Views.BottomSheet
{
	[MvxDialogFragmentPresentation(Cancelable = true)]
	public class SocialNetworkChooserBottomSheetDialog : MvxBottomSheetDialogFragment<SocialNetworkChooserViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			// BindingInflate, rather than the plain inflater, attaches the layout's bindings to
			// the view model; the base call's view is not used.
			var view = this.BindingInflate(Resource.Layout.SocialNetworkChooser, null);

			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			// Skips InitLayout when no view was produced, since it reads View without checks.
			if (view is null)
			{
				return;
			}

			InitLayout();
		}

		private void InitLayout()
		{
			// Colours are read from ThemeService.Instance on each call, so the sheet follows
			// whatever theme is current when it is created.
			View.FindViewById<LinearLayout>(Resource.Id.social_network_chooser_dialog_container)
				.SetBackgroundColor(ColorConverterExtension.ToAndroidColor(ThemeService.Instance.ViewsBackgroundColor));
			View.FindViewById<View>(Resource.Id.social_network_chooser_dialog_link_separator)
				.SetBackgroundColor(ColorConverterExtension.ToAndroidColor(ThemeService.Instance.ListSeparatorColor));
			ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.social_network_chooser_dialog_title));
			ThemeHelper.FormatViewLink(View.FindViewById<TextView>(Resource.Id.social_network_chooser_dialog_link));
		}
	}
}
