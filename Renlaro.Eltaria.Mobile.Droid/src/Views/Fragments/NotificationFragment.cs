/*
 * Lists the user's notifications in a recycler view, formats each row through a static binding
 * set, and offers two ways to delete them. Swiping a row to the left paints a primary-coloured
 * strip with a delete icon behind it. Once the swipe completes, it calls Delete on that row's
 * NotificationItemViewModel. The share-or-delete menu item toggles the view model's IsSelecting
 * mode: entering the mode shows a check icon, and leaving it collects the checked notifications'
 * ids for DeleteNotificationsCommand. OnDestroy leaves selection mode and restores the delete
 * icon.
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
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Notifications;
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Notifications;
using static AndroidX.RecyclerView.Widget.ItemTouchHelper;
using EmbeddedResources = Eltaria.Mobile.EmbeddedResources;
using Path = Android.Graphics.Path;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
	[MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, 
		Resource.Animation.animation_fragment_slide_in_from_right,
		Resource.Animation.animation_fragment_slide_out_from_right,
		Resource.Animation.animation_fragment_slide_in_from_left,
		Resource.Animation.animation_fragment_slide_out_from_left)]
	public class NotificationFragment : OldFragmentBase<NotificationsViewModel>
	{
		protected override int FragmentId => Resource.Layout.fragment_notification_view;

		protected override int SelectedMenuEntryId => "MenuEntryNotifications".GetMenuEntryViewId();

		protected override bool ShouldLockDrawerMenu => false;

		protected override int SwipeRefreshId => Resource.Id.swiperefresh;
		
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			AppLogger.Instance.TrackView(this);
			return base.OnCreateView(inflater, container, savedInstanceState);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			// InitLayout looks up children through View, so it runs only after base.OnViewCreated
			// and only when a view exists.
			if (view == null) return;

			InitLayout();
		}

		public override void OnDestroy()
		{
			// Leaves selection mode and puts the delete icon back on the activity's options menu
			// item.
			if (ViewModel != null)
			{
				ViewModel.IsSelecting = false;
			}

			if (Activity != null)
			{
				((RootActivity) Activity).OptionsMenu?.FindItem(Resource.Id.refreshNotificationsIcon)?.SetIcon(Resource.Drawable.ic_delete_enable);
			}

			base.OnDestroy();
		}

		protected override void SetSupportActionBarTitle()
		{
			((RootActivity)Activity).SetSupportActionBarTitle(EmbeddedResources.MenuStrings.MenuEntryNotifications.ToFirstLetterUpperCase());
			// Enables the share/delete button in the activity's action bar.
			var actionBar = new EltariaActionBarBuilder().ShowShareDeleteButton(true).Build();
			((RootActivity)Activity).FormatEltariaMenu(actionBar);
		}

		public override bool OnBackPressed()
		{
			// Without an activity the press is reported as unhandled; otherwise the activity's
			// first-level back navigation runs and the press counts as handled.
			if(Activity == null)
			{
				return false;
			}
			((RootActivity)Activity).FirstLevelNavigationBackPressed();
			return true;
		}

		protected override void SetSupportActionLeftButton()
		{
			((RootActivity)Activity).SetBurgerMenu();
		}

		private void InitLayout()
		{
			var recyclerView = View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.notificationsView);
			// Rows are bound through the fragment's binding context, with per-view formatting
			// taken from GetStaticBindingSet.
			recyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetStaticBindingSet());
			View.FindViewById<TextView>(Resource.Id.noNotificationSubText).FormatViewText(TypefaceStyle.Italic, 15f);
			var markAllRead = View.FindViewById<TextView>(Resource.Id.tvMarkAllRead);
			markAllRead.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
			markAllRead.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
			markAllRead.Text = EmbeddedResources.Notifications.TxtMarkAllAsReadLabel;
			
			// Attaching the touch helper enables swipe-to-delete on the rows.
			var helper = new ItemTouchHelper(new NotificationItemTouchHelper(Context));
			helper.AttachToRecyclerView(recyclerView);
		}
		
		private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
		{
			// Keyed by item layout resource id; each entry lists the views inside that layout and
			// the formatting action to run on them.
			var staticBindingSet = new Dictionary<int, StaticBindingSet>();

			var parent = new StaticBindingSet();
			parent.Bind<TextView>(Resource.Id.tvNotificationMessage).Do(textView => { textView.FormatViewText(TypefaceStyle.Normal, 15f); });
			parent.Bind<TextView>(Resource.Id.tvNotificationReceivedDate).Do(textView => { textView.FormatViewTextDateTime(); });
			parent.Bind<CheckBox>(Resource.Id.cbDeleteNotif).Do(v => { v.FormatViewCheckBox(); });
			staticBindingSet.Add(Resource.Layout.notification_item, parent);

			return staticBindingSet;
		}
		
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (ViewModel == null)
			{
				return false;
			}

			// A two-state toggle: the first tap enters selection mode, and the second leaves it
			// and deletes whatever was checked.
			if(item.ItemId == Resource.Id.menuItem_ShareOrDelete)
				
			{
				var notificationsToDelete = new List<Guid>();
				ViewModel.IsSelecting = !ViewModel.IsSelecting;
				if (ViewModel.IsSelecting)
				{
					item.SetIcon(Resource.Drawable.ic_check);
					return true;
				}
					
				item.SetIcon(Resource.Drawable.ic_delete_enable);
				// Returns false when nothing was checked, which still leaves selection mode and
				// restores the delete icon.
				var selectedNotification = ViewModel.Notifications.Safe().Where(i => i.IsSelected).ToList();
				if (!selectedNotification.Any())
				{
					return false;
				}
				// Collects the Guid id of each checked notification; with three checked, a single
				// command call receives all three ids.
				for (var i = 0; i < selectedNotification.Count; i++)
				{
					notificationsToDelete.Add(selectedNotification[i].Notification.Id);
				}

				if (notificationsToDelete.Any())
				{
					ViewModel.DeleteNotificationsCommand.Execute(notificationsToDelete);
				}
				return true;
			}

			return false;
		}

		/// <summary>
		/// Swipe-only callback: the base constructor gets 0 drag directions and the left swipe
		/// direction, and OnMove returns false, so rows cannot be reordered.
		/// </summary>
		private class NotificationItemTouchHelper : SimpleCallback
		{
			private readonly Context _context;
			private bool _initialized;

			public NotificationItemTouchHelper(Context context) : base(0, ItemTouchHelper.Left)
			{
				_context = context;
			}

			void Initialize()
			{
				_initialized = true;
			}

			public override void OnChildDraw(Canvas c, RecyclerView recyclerView,
			                                 RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState,
			                                 bool isCurrentlyActive)
			{
				View itemView = viewHolder.ItemView;
		
				if (!_initialized)
				{
					Initialize();
				}
		
				// A new background drawable and icon are fetched on every draw call, that is, on
				// each frame of a swipe.
				var slideBackgroundDrawable = new ColorDrawable(
					new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.colorPrimary)));
		
				var deleteIcon = ContextCompat.GetDrawable(_context, Resource.Drawable.ic_delete_enable);   // icon to show in background, appears under the view
				// dX is negative while swiping left, so the strip covers the uncovered part at the
				// right edge: with a dX of -200 it spans the last 200 pixels of the row.
				slideBackgroundDrawable.SetBounds(itemView.Right + (int) dX, itemView.Top, itemView.Right, itemView.Bottom);
				slideBackgroundDrawable.Draw(c);
		
				
				int itemHeight = itemView.Bottom - itemView.Top;
				
				int intrinsicWidth = deleteIcon.IntrinsicWidth;
				int intrinsicHeight = deleteIcon.IntrinsicWidth;
				int xMarkLeft = itemView.Right - intrinsicWidth;
				int xMarkRight = itemView.Right;
				// Centres the icon vertically: a 120-pixel row with a 48-pixel icon places it 36
				// pixels below the row's top.
				int xMarkTop = itemView.Top + (itemHeight - intrinsicHeight) / 2;
				int xMarkBottom = xMarkTop + intrinsicHeight;
				
				// Moves the icon left by 25 dp converted to pixels; at a density of 2, its right
				// edge sits 50 pixels in from the row's right edge.
				deleteIcon.SetBounds(xMarkLeft - (int) (25 * AndroidService.Instance.DisplayMetrics.Density), xMarkTop, xMarkRight - (int) (25 * AndroidService.Instance.DisplayMetrics.Density), xMarkBottom);
				deleteIcon.Draw(c);
		
				// The base call applies the default swipe translation of the row after the
				// background has been painted.
				base.OnChildDraw(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive);
			}

			public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder,
			                            RecyclerView.ViewHolder target)
			{
				return false;
			}

			/// <summary>
			/// Runs when a row is swiped away; the view holder's data context is the row's
			/// NotificationItemViewModel, which performs the delete.
			/// </summary>
			public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
			{
				((NotificationItemViewModel) ((MvvmCross.DroidX.RecyclerView.MvxRecyclerViewHolder) viewHolder).DataContext).Delete();
			}
		}
	}
}
