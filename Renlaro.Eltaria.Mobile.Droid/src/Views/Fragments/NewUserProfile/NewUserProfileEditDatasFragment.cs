/*
 * Themes the personal-data settings screen, which is bound to NewUserProfileEditDatasViewModel and
 * shown in RootViewModel's content frame. OnViewModelSet stores the layout id that FragmentId
 * returns. Once the view exists, OnViewCreated calls InitLayout. InitLayout recolors texts,
 * checkboxes and buttons from ThemeService, loads two tinted icons with Glide, and gives four
 * containers a rounded, outlined background. It also attaches StaticBindableRecyclerAdapters to
 * the consent and no-consent lists, each built from a map of row layout id to a binding set that
 * holds styling actions for that row.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;
using Eltaria.Mobile.Core.ViewModels.Root;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using System.Collections.Generic;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Xamarin.Essentials;
using Bumptech.Glide;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile
{
	[MvxFragmentPresentation(typeof(RootViewModel),
							 Resource.Id.content_frame,
							 true,
							 2130772005,
							 2130771969,
							 2130771968,
							 2130772013)]
	[Register("renlaro.eltaria.mobile.droid.views.fragments.newuserprofile.NewUserProfileEditDatasFragment")]
    public class NewUserProfileEditDatasFragment : FragmentBase<NewUserProfileEditDatasViewModel>
	{
		/// <summary>
		/// Layout resource id reported through FragmentId; it stays 0 until OnViewModelSet assigns
		/// it.
		/// </summary>
		private int _fragmentId;

		protected override int FragmentId => _fragmentId;

		/// <summary>
		/// Reports nav_news as the selected menu entry while this screen is shown.
		/// </summary>
		protected override int SelectedMenuEntryId => Resource.Id.nav_news;

		public NewUserProfileEditDatasFragment() { }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Logs the view on every fragment creation, including re-creation from a saved state.
			AppLogger.Instance.TrackView(this);
		}

		public override void OnViewModelSet()
		{
			base.OnViewModelSet();

			// Assigned only after base.OnViewModelSet returns; FragmentId returns this id from
			// then on.
			_fragmentId = Resource.Layout.fragment_new_user_profile_edit_datas;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			// Runs after the base call, so both the view passed in and this.View are available to
			// InitLayout.
			InitLayout(view);
		}

		/// <summary>
		/// Adds nothing to the base inflation and returns the base result unchanged.
		/// </summary>
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return base.OnCreateView(inflater, container, savedInstanceState);
		}


        protected override void SetSupportActionBarTitle()
        {
			var activity = (this.Activity as RootActivity);
			// Requires a RootActivity host, because the cast result is used directly; the title
			// comes from TitleView on the view model.
			activity.SetSupportActionBarTitle(ViewModel.TitleView);
        }

		private void InitLayout(View view)
		{
			// The view_line_menu strip takes TopMenuBackgroundColor rather than a foreground
			// color.
			view.FindViewById<View>(Resource.Id.view_line_menu).SetBackgroundColor(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor());


			view.FindViewById<TextView>(Resource.Id.text_subtitle_settings).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
			view.FindViewById<TextView>(Resource.Id.description_radio_btns).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

			
			//radio btn
			ThemeHelper.FormatViewCheckBox(view.FindViewById<AppCompatCheckBox>(Resource.Id.checkbox_ccpa_consent));
			// All three CCPA choices get the same checkbox styling from ThemeHelper.
			ThemeHelper.FormatViewCheckBox(view.FindViewById<AppCompatCheckBox>(Resource.Id.checkbox_ccpa_refused));
			ThemeHelper.FormatViewCheckBox(view.FindViewById<AppCompatCheckBox>(Resource.Id.checkbox_ccpa_not_define));

			ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.text_ccpa_consent), TypefaceStyle.Normal, 15);
			ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.text_ccpa_refused), TypefaceStyle.Normal, 15);
			var description_no_consent_for_tracker = view.FindViewById<TextView>(Resource.Id.description_no_consent_for_tracker);
			ThemeHelper.FormatViewText(description_no_consent_for_tracker, TypefaceStyle.Normal, 15);
			// The generic text format is applied first and the alternate foreground color
			// afterwards, so this color is the one that remains if FormatViewText also sets a text
			// color.
			description_no_consent_for_tracker.SetTextColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());
			var description_no_consent_for_fb_tracker = view.FindViewById<TextView>(Resource.Id.description_no_consent_for_fb_tracker);
			ThemeHelper.FormatViewText(description_no_consent_for_fb_tracker, TypefaceStyle.Normal, 15);
			description_no_consent_for_fb_tracker.SetTextColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());

			var firebaseStatusDescriptionImage = view.FindViewById<ImageView>(Resource.Id.firebaseStatusDescriptionImage);
			// Glide loads the local drawable into the ImageView, and the color filter on the next
			// line tints whatever drawable the view ends up showing with ButtonsColor.
			Glide.With(firebaseStatusDescriptionImage)
				.Load(Resource.Drawable.ic_info_outline)
				.Into(firebaseStatusDescriptionImage);
			firebaseStatusDescriptionImage.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

			ThemeHelper.FormatViewLink(view.FindViewById<TextView>(Resource.Id.button_know_more_consent_management));
			ThemeHelper.FormatButtonOk(view.FindViewById<TextView>(Resource.Id.btn_ok_radio_btns));

			ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.tv_infos_datas_collected), TypefaceStyle.Normal, 15);
			
			var eye_show_infos_consent = view.FindViewById<ImageView>(Resource.Id.eye_ic_consent);
			Glide.With(eye_show_infos_consent)
				.Load(Resource.Drawable.ic_eye )
				.Into(eye_show_infos_consent);
			// The eye icon is tinted with the plain foreground color, not ButtonsColor like the
			// info icon above.
			eye_show_infos_consent.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

			var tv_infos_datas_consent = view.FindViewById<TextView>(Resource.Id.tv_infos_datas_consent);
			ThemeHelper.FormatViewText(tv_infos_datas_consent, TypefaceStyle.Normal, 15);
			// Same order as above: format first, then override with the alternate foreground
			// color.
			tv_infos_datas_consent.SetTextColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());

			var tv_infos_datas_device = view.FindViewById<TextView>(Resource.Id.tv_infos_datas_device);
			ThemeHelper.FormatViewText(tv_infos_datas_device, TypefaceStyle.Normal, 15);
			tv_infos_datas_device.SetTextColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());
			
			ThemeHelper.FormatButtonOk(view.FindViewById<TextView>(Resource.Id.btn_ok_infos_datas));


			//datas collected for consent & no consent
			var recycler_view_personalise_datas_consent = this.View.FindViewById<MvxRecyclerView>(Resource.Id.recycler_view_personalise_datas_consent);
			// If the layout has no such list, no adapter is attached and the rest of InitLayout
			// still runs.
			if (recycler_view_personalise_datas_consent != null)
			{
				// The adapter gets the fragment's binding context and a map from row layout id to
				// the binding set for that layout.
				recycler_view_personalise_datas_consent.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetConsentItemsBindingSet());
			}
			var recycler_view_personalise_datas_no_consent = this.View.FindViewById<MvxRecyclerView>(Resource.Id.recycler_view_personalise_datas_no_consent);
			if (recycler_view_personalise_datas_no_consent != null)
			{
				recycler_view_personalise_datas_no_consent.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetNoConsentItemsBindingSet());
			}

			var icon_chevron_consent_collected = view.FindViewById<TextView>(Resource.Id.icon_chevron_consent_collected);
			// Both chevrons and both collected/not-collected labels use the light foreground
			// color.
			icon_chevron_consent_collected.SetTextColor(ThemeService.Instance.ViewsForegroundColorLight.ToAndroidColor());
			var icon_chevron_consent_not_collected = view.FindViewById<TextView>(Resource.Id.icon_chevron_consent_not_collected);
			icon_chevron_consent_not_collected.SetTextColor(ThemeService.Instance.ViewsForegroundColorLight.ToAndroidColor());

			var text_consent_collected = view.FindViewById<TextView>(Resource.Id.text_consent_collected);
			text_consent_collected.SetTextColor(ThemeService.Instance.ViewsForegroundColorLight.ToAndroidColor());
			var text_consent_no_collected = view.FindViewById<TextView>(Resource.Id.text_consent_no_collected);
			text_consent_no_collected.SetTextColor(ThemeService.Instance.ViewsForegroundColorLight.ToAndroidColor());

			var text_consent_no_entry = view.FindViewById<TextView>(Resource.Id.text_consent_no_entry);
			// The no-entry texts use the normal foreground color, so they stand out from the light
			// labels above.
			text_consent_no_entry.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
			var text_consent_no_entry_pli = view.FindViewById<TextView>(Resource.Id.text_consent_no_entry_pli);
			text_consent_no_entry_pli.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

			// The ad-identifier texts are looked up on this.View, which in OnViewCreated is the
			// same view that was passed in.
			ThemeHelper.FormatViewText(this.View.FindViewById<Android.Widget.TextView>(Resource.Id.ads_identifier_status_text), TypefaceStyle.Normal, 15);
			ThemeHelper.FormatViewText(this.View.FindViewById<Android.Widget.TextView>(Resource.Id.ads_identifier_status_detail_text), TypefaceStyle.Normal, 15);

			//component ccpa
			(this.View.FindViewById<LinearLayout>(Resource.Id.LinearLayoutConsentNotImplemented)).Background = GetDrawableWithRadiusRoundViews(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
			(this.View.FindViewById<LinearLayout>(Resource.Id.no_consent_for_tracker_container)).Background = GetDrawableWithRadiusRoundViews(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor()); 
			(this.View.FindViewById<LinearLayout>(Resource.Id.LinearLayoutInfosDatasToShare)).Background = GetDrawableWithRadiusRoundViews(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
			(this.View.FindViewById<LinearLayout>(Resource.Id.LinearLayoutAdsIdentifier)).Background = GetDrawableWithRadiusRoundViews(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());


		}

		/// <summary>
		/// Builds a new GradientDrawable on each call, so each of the four containers gets its own
		/// background instance rather than a shared one.
		/// </summary>
		private Drawable GetDrawableWithRadiusRoundViews(Android.Graphics.Color color)
		{
			var shape = new GradientDrawable();
			// The eight values are x/y pairs for the four corners, so every corner is rounded 45
			// px on both axes; the 1 px stroke uses ViewsForegroundColorLight, and the fill uses
			// the color passed in.
			shape.SetCornerRadii(new[] { 45f, 45, 45, 45, 45, 45, 45, 45 });
			shape.SetStroke(1, ThemeService.Instance.ViewsForegroundColorLight.ToAndroidColor());
			shape.SetColor(color);
			return shape;
		}

		/// <summary>
		/// Registers one binding set, keyed by the consent row layout, whose actions format the
		/// row's name text and its switch.
		/// </summary>
		private IDictionary<int, StaticBindingSet> GetConsentItemsBindingSet()
		{
			var set = new Dictionary<int, StaticBindingSet>();

			var binding = new StaticBindingSet();

			binding.Bind<TextView>(Resource.Id.name_it_s_collected)
					.Do(textView => { ThemeHelper.FormatDialogText(textView, TypefaceStyle.Normal, 15); });
			binding.Bind<Switch>(Resource.Id.switchis_it_s_collected)
					.Do(switchView => { ThemeHelper.FormatSwitch(switchView); });

			// Dictionary.Add throws on a duplicate key, so each row layout id can be registered
			// only once.
			set.Add(Resource.Layout.item_list_personalise_datas_consent, binding);

			return set;
		}

		/// <summary>
		/// Same shape as the consent map but keyed by the no-consent row layout; only the name text
		/// is formatted, and this row gets no switch binding.
		/// </summary>
		private IDictionary<int, StaticBindingSet> GetNoConsentItemsBindingSet()
		{
			var set = new Dictionary<int, StaticBindingSet>();

			var binding = new StaticBindingSet();

			binding.Bind<TextView>(Resource.Id.name_it_s_no_collected)
					.Do(textView => { ThemeHelper.FormatDialogText(textView, TypefaceStyle.Normal, 15); });
			
			set.Add(Resource.Layout.item_list_personalise_datas_no_consent, binding);

			return set;
		}
    }
}
