/*
 * Themes the networks settings screen, which is bound to NewUserProfileEditNetworksViewModel and
 * hosted in RootViewModel's content frame. OnViewModelSet stores the layout id that FragmentId
 * returns. OnViewCreated then calls InitLayout, which colors the header, the list container and
 * the progress bar from ThemeService and attaches a StaticBindableRecyclerAdapter to the list.
 * That adapter gets one binding set, for the item_list_st_network row layout, whose actions format
 * the network name and color the authorized and unauthorized buttons.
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
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile
{
	[MvxFragmentPresentation(typeof(RootViewModel),
							 Resource.Id.content_frame,
							 true,
							 2130772005,
							 2130771969,
							 2130771968,
							 2130772013)]
	[Register("renlaro.eltaria.mobile.droid.views.fragments.newuserprofile.NewUserProfileEditNetworksFragment")]
	public class NewUserProfileEditNetworksFragment : FragmentBase<NewUserProfileEditNetworksViewModel>
	{
		/// <summary>
		/// Stays 0 until OnViewModelSet assigns the layout id.
		/// </summary>
		private int _fragmentId;

		protected override int FragmentId => _fragmentId;

		protected override int SelectedMenuEntryId => Resource.Id.nav_news;

		public NewUserProfileEditNetworksFragment() { }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Logs the view on each fragment creation, including re-creation from a saved state.
			AppLogger.Instance.TrackView(this);
		}

		public override void OnViewModelSet()
		{
			base.OnViewModelSet();

			_fragmentId = Resource.Layout.fragment_new_user_profile_edit_networks;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			InitLayout(view);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return base.OnCreateView(inflater, container, savedInstanceState);
		}


		protected override void SetSupportActionBarTitle()
		{
			var activity = (this.Activity as RootActivity);
			// Requires a RootActivity host; the title comes from TitleView on the view model.
			activity.SetSupportActionBarTitle(ViewModel.TitleView);
		}

		private void InitLayout(View view)
		{
			view.FindViewById<View>(Resource.Id.view_line_menu).SetBackgroundColor(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor());


			ThemeHelper.FormatViewText(this.View.FindViewById<Android.Widget.TextView>(Resource.Id.text_subtitle_network), TypefaceStyle.Normal, 15);

			var recycler_view = this.View.FindViewById<MvxRecyclerView>(Resource.Id.recycler_view);
			// There is no null check here, so the layout must contain recycler_view or this line
			// throws.
			recycler_view.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());


			(this.View.FindViewById<RelativeLayout>(Resource.Id.RelativeLayoutNetwork)).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());


			var progressBar = view.FindViewById<ProgressBar>(Resource.Id.progress_bar_network);
			// The theme color is converted to an ARGB int because SetTint takes an int color.
			progressBar.IndeterminateDrawable.SetTint(((int)(ThemeService.Instance.ProgressBarColor.ToAndroidColor())));
		}

		private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
		{
			var set = new Dictionary<int, StaticBindingSet>();

			var binding = new StaticBindingSet();

			binding.Bind<TextView>(Resource.Id.text_name_network)
					.Do(textView => { ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 13); });

			binding.Bind<Button>(Resource.Id.button_authorized_network)
				.Do((button) =>
				{
					button.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
					button.SetBackgroundResource(Resource.Drawable.border_radius_button);
					// Mutate gives this button its own drawable state, so changing the color does
					// not spread to other views loaded from the same border_radius_button
					// resource.
					var drawable = (GradientDrawable)button.Background.Mutate();
					// Authorized buttons take the fixed colorBlackPrimaryLight resource, read
					// through the app context, not a theme color.
					drawable.SetColor(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.colorBlackPrimaryLight));
					// Dispose releases only the managed wrapper; the button keeps its recolored
					// background.
					drawable.Dispose();
				});

			binding.Bind<Button>(Resource.Id.button_unauthorized_network)
				.Do((button) =>
				{
					button.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
					button.SetBackgroundResource(Resource.Drawable.border_radius_button);
					var drawable = (GradientDrawable)button.Background.Mutate();
					// The unauthorized button differs from the authorized one only here, taking
					// the theme's ButtonsColor.
					drawable.SetColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
					drawable.Dispose();
				});

			// Only this one row layout is registered, so the map covers rows that use
			// item_list_st_network.
			set.Add(Resource.Layout.item_list_st_network, binding);

			return set;
		}
    }
}
