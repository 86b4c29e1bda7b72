/*
 * Lists alerts from AlertsViewModel under the root activity, with loading on scroll, swipe-left
 * deletion and a floating button that opens alert creation. OnViewCreated sets the title, wires
 * the button and calls InitLayout. InitLayout installs the themed adapter, turns off item
 * animation and attaches the swipe helper. OnResume attaches a fresh scroll listener that calls
 * LoadNextAlerts, and OnStop removes it, so paging runs only between resume and stop.
 * OnDestroyView unhooks and disposes the button. The nested callback paints a red strip and delete
 * icon behind a sliding row and runs that row's DeleteCommand when the swipe completes.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using FloatingActionButton = Google.Android.Material.FloatingActionButton.FloatingActionButton;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using System;
using System.Collections.Generic;

using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Alert;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminAlerts;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
	[MvxFragmentPresentation(
		type: typeof(RootViewModel),
		resourceId: Resource.Id.frame_container,
		true,
		enterAnimation: 2130772005,
		exitAnimation: Resource.Animation.exit_fade_out,
		popEnterAnimation: Resource.Animation.enter_fade_in,
		popExitAnimation: 2130772013)]
	public class AlertsFragment : FragmentBase<AlertsViewModel>
	{
		/// <summary>
		/// Kept as a field so OnDestroyView can detach the click handler added in OnViewCreated.
		/// </summary>
		private FloatingActionButton _fab;
		/// <summary>
		/// Held so the same instance can be removed later; a new one replaces it on each resume.
		/// </summary>
		private LoadMoreMembersOnScrollListener _scrollListener;

		protected override int FragmentId => Resource.Layout.AlertsFragment;
		/// <summary>
		/// Gives FragmentBase the id of the wrapper it uses for swipe refresh.
		/// </summary>
		protected override int SwipeRefreshId => Resource.Id.alert_fragment_wrapper;
		protected override int SelectedMenuEntryId => Resource.Id.drawer_alerts;
		protected override bool ShouldLockDrawerMenu => true;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return base.OnCreateView(inflater, container, savedInstanceState);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			if (view is null) return;

			SetSupportActionBarTitle();

			_fab = view.FindViewById<FloatingActionButton>(Resource.Id.floating_create_alert_btn);
			// A named method rather than a lambda, so the same handler can be removed in
			// OnDestroyView.
			_fab.Click += FabOnClick;
			ThemeHelper.FormatFab(_fab);

			InitLayout();
		}

		protected override void SetSupportActionBarTitle()
		{
			var title = MenuStrings.MenuEntryAlerts.ToFirstLetterUpperCase();
			((RootActivity)Activity).SetSupportActionBarTitle(title);
		}

		public override void OnResume()
		{
			// Runs before base.OnResume. Any listener from an earlier resume is removed first, so
			// resuming again does not leave two listeners each calling LoadNextAlerts.
			var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.alert_item_list) as RecyclerView;
			if (_scrollListener != null)
				recyclerView?.RemoveOnScrollListener(_scrollListener);
			// The callback awaits the view model's next page; when it fires is decided by
			// LoadMoreMembersOnScrollListener, and its second argument is passed as null.
			_scrollListener = new LoadMoreMembersOnScrollListener(async () =>
			{
				await ViewModel.LoadNextAlerts();
			}, null);
			recyclerView?.AddOnScrollListener(_scrollListener);

			base.OnResume();
		}

		public override void OnStop()
		{
			base.OnStop();

			// Pairs with the add in OnResume; the null-conditional skips removal when the list
			// view is not found.
			View.FindViewById<MvxRecyclerView>(Resource.Id.alert_item_list)
			    ?.RemoveOnScrollListener(_scrollListener);
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		private void FabOnClick(object sender, EventArgs eventArgs)
		{
			// Clicks that arrive while no view model is bound do nothing.
			if (ViewModel == null)
			{
				return;
			}

			ViewModel.ShowAlertCreateCommand.Execute();
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
			// Detaches before disposing the button and clearing the field; _fab is used without a
			// null check, so OnViewCreated must have assigned it.
			_fab.Click -= FabOnClick;
			_fab.Dispose();
			_fab = null;
		}

		private void InitLayout()
		{
			var recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.alert_item_list);
			recyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as MvvmCross.Platforms.Android.Binding
				                                                         .BindingContext.IMvxAndroidBindingContext,
			                                                         GetStaticBindingSet());
			// With no item animator, rows that change or vanish, such as after a swipe delete, are
			// redrawn without animation.
			recyclerView.SetItemAnimator(null);

			// The touch helper is not kept in a field; attaching it is enough for the list to
			// receive swipe callbacks.
			new ItemTouchHelper(new AlertItemTouchHelper(Context)).AttachToRecyclerView(recyclerView);
			ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.alerts_empty), style: TypefaceStyle.Italic);
		}

		/// <summary>
		/// Maps the AlertItem layout to its styling actions; the lambdas read ThemeService.Instance
		/// when they run, not when the map is built.
		/// </summary>
		private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
		{
			var setList = new Dictionary<int, StaticBindingSet>();

			var bindingSet = new StaticBindingSet();
			bindingSet.Bind<TextView>(Resource.Id.alert_message).Do(textView =>	ThemeHelper.FormatViewText(textView, style: TypefaceStyle.Bold));
			bindingSet.Bind<TextView>(Resource.Id.alert_date).Do(textView => ThemeHelper.FormatViewTextDateTime(textView));
			// alert_source is registered with an empty action, so that text view keeps its layout
			// styling.
			bindingSet.Bind<TextView>(Resource.Id.alert_source).Do(textView => { });
			bindingSet.Bind<View>(Resource.Id.alert_divider).Do(v => v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));
			bindingSet.Bind<ImageView>(Resource.Id.alert_delete).Do(v => v.SetColorFilter(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor()));
			setList.Add(Resource.Layout.AlertItem, bindingSet);
			
			return setList;
		}

		/// <summary>
		/// Swipe callback: zero drag directions and Left as the only swipe direction, so rows can
		/// only be swiped leftwards and never dragged.
		/// </summary>
		private class AlertItemTouchHelper : ItemTouchHelper.SimpleCallback
		{
			private readonly Context _context;
			private bool _initialized;

			public AlertItemTouchHelper(Context context) : base(0, ItemTouchHelper.Left)
			{
				_context = context;
			}

			private void Initialize()
			{
				_initialized = true;
			}

			public override void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder,
			                                 float dX, float dY, int actionState, bool isCurrentlyActive)
			{
				var itemView = viewHolder.ItemView;

				if (!_initialized)
				{
					Initialize();
				}

				// A new background drawable and icon are fetched on every draw call while the row
				// moves.
				Drawable background = new ColorDrawable(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.holo_red_dark)));
				Drawable leftIcon = ContextCompat.GetDrawable(_context, Resource.Drawable.delete);

				// dX is negative during a left swipe, so the strip runs from Right + dX to Right:
				// with Right 1080 and dX -300 it covers x 780 to 1080, growing as the row slides.
				background.SetBounds(itemView.Right + (int) dX, itemView.Top, itemView.Right, itemView.Bottom);
				background.Draw(c);

				// iconMargin holds the row height; the icon is sized by its intrinsic width and
				// centred vertically, so a 200 px row with a 64 px icon gives iconTop = Top + 68.
				var iconMargin = itemView.Bottom - itemView.Top;
				var iconLeft = itemView.Right - leftIcon.IntrinsicWidth;
				var iconRight = itemView.Right;
				var iconTop = itemView.Top + (iconMargin - leftIcon.IntrinsicWidth) / 2;
				var iconBottom = iconTop + leftIcon.IntrinsicWidth;
				// Both edges move left by 25 dp converted through the display density, so at
				// density 3 the icon's right edge sits 75 px inside the row.
				leftIcon.SetBounds(iconLeft - (int) (25f * AndroidService.Instance.DisplayMetrics.Density), iconTop,
				                   iconRight - (int) (25f * AndroidService.Instance.DisplayMetrics.Density), iconBottom);
				leftIcon.Draw(c);

				// The default swipe drawing for the row runs after the background and icon are
				// painted.
				base.OnChildDraw(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive);
			}

			public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder,
			                            RecyclerView.ViewHolder target)
			{
				// Returning false refuses every move; with no drag directions none is started
				// anyway.
				return false;
			}

			public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
			{
				// The holder must be an MvxRecyclerViewHolder whose DataContext is an
				// AlertItemViewModel, or the casts throw; removal is left to the item's
				// DeleteCommand.
				var item = (AlertItemViewModel) ((MvxRecyclerViewHolder) viewHolder).DataContext;
				item.DeleteCommand.Execute();
			}
		}
	}
}
