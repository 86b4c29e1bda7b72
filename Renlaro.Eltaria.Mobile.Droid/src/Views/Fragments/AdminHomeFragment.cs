/*
 * Shows the admin home screen as a FragmentBase page bound to AdminHomeViewModel inside the root
 * activity's frame container. The overrides give the base class its layout, its highlighted drawer
 * entry and an unlocked drawer. They also set the burger menu and the admin menu title through
 * RootActivity. Once the view exists, the fragment is logged through AppLogger, and InitLayout
 * applies theme fonts and sizes to the headings and counters and tints the arrow icon.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;

using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Admin;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
	/// <summary>
	/// Placed into the RootViewModel view's frame_container with its own enter, exit and back-stack
	/// animations.
	/// </summary>
	[MvxFragmentPresentation(
		type: typeof(RootViewModel),
		resourceId: Resource.Id.frame_container,
		true,
		enterAnimation: 2130772005,
		exitAnimation: Resource.Animation.exit_fade_out,
		popEnterAnimation: Resource.Animation.enter_fade_in,
		popExitAnimation: 2130772013)]
	public class AdminHomeFragment : FragmentBase<AdminHomeViewModel>
	{
		protected override int FragmentId => Resource.Layout.AdminHomeFragment;
		protected override int SelectedMenuEntryId => Resource.Id.drawer_admin;
		/// <summary>
		/// The base class reads this flag; false here, whereas AlertsFragment sets it true.
		/// </summary>
		protected override bool ShouldLockDrawerMenu => false;
		
		/// <summary>
		/// Casts Activity to RootActivity, so this fragment must be hosted there or the cast
		/// throws.
		/// </summary>
		protected override void SetSupportActionLeftButton()
		{
			((RootActivity)Activity).SetBurgerMenu();
		}

		protected override void SetSupportActionBarTitle()
		{
			// The admin menu entry string is used as the title as it stands, without the
			// first-letter change AlertsFragment applies.
			var title = MenuStrings.MenuEntryAdmin;
			((RootActivity)Activity).SetSupportActionBarTitle(title);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			// Logging runs before the null check, so the view is tracked even when no layout was
			// produced.
			AppLogger.Instance.TrackView(this);

			if (view is null) return;

			InitLayout();
		}

		private void InitLayout()
		{
			// Title 24 bold, account name 20 normal, section title 15 bold; both counters below
			// use 15 normal.
			ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.admin_fragment_title), style: TypefaceStyle.Bold, size: 24);
			ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.admin_fragment_account_name), style: TypefaceStyle.Normal, size: 20);
			ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.admin_fragment_moderation_action_title), size: 15, style: TypefaceStyle.Bold);
			ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.admin_fragment_ugc_count), style: TypefaceStyle.Normal, size: 15);
			ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.admin_fragment_alert_count), style: TypefaceStyle.Normal, size: 15);
			// SetColorFilter tints the arrow image with the theme foreground colour, so it follows
			// the current theme.
			View.FindViewById<ImageView>(Resource.Id.admin_fragment_ugc_arrow).SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
		}
	}
}
