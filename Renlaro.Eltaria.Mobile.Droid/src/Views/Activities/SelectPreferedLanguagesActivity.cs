/*
 * Screen where the user orders and removes preferred content languages. Rows in a RecyclerView can
 * be dragged to reorder them and swiped to delete them, and each move or delete is forwarded to
 * SelectPreferedLanguagesViewModel. OnCreate wires the adapter, the ItemTouchHelper and their
 * events, and OnDestroy unhooks them again. The options menu is kept in OptionsMenu and
 * reformatted through FormatEltariaMenu on start, on menu creation and when IsSelecting changes.
 * Toolbar, status bar and row views take their colours from ThemeService.
 */
using Android.App;
using Android.Content.PM;
using MvvmCross;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Client.Services;
using Eltaria.Mobile.Client.Services.App;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.User;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.RecyclerView.Widget;
using System.ComponentModel;
using static Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper.ItemTouchHelperAdapter;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using StaticBindableAdapter = Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait
        , Theme = "@style/SlideRightAppTheme"
        , NoHistory = false)]
    public class SelectPreferedLanguagesActivity : BaseActivity<SelectPreferedLanguagesViewModel>, IOnStartDragListener
    {
        private ItemTouchHelper _itemTouchHelper;

        #region Lifecycle

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            AppLogger.Instance.TrackView(this);

            SetContentView(Resource.Layout.activity_select_prefered_languages);

            InitToolbar();

            var recyclerView = FindViewById<MvxRecyclerView>(Resource.Id.selectPreferedLanguagesRecyclerView);
            // The adapter receives this activity, the binding context, the id of the drag handle
            // view and the per-layout styling map from GetStaticBindingSet.
            var itemTouchAdapter = new ItemTouchHelperAdapter(this, BindingContext as IMvxAndroidBindingContext, Resource.Id.languageTouchHandle, GetStaticBindingSet());
            recyclerView.Adapter = itemTouchAdapter;

            // Swipes show a red delete icon over a red background. Attaching the ItemTouchHelper
            // enables drag and swipe on the list.
            var callback = new SimpleItemTouchHelperCallback(itemTouchAdapter, true);
            (callback as SimpleItemTouchHelperCallback).SetSwipeDrawable( GetDrawable(Resource.Drawable.ic_delete_red_50dp), new ColorDrawable(Color.Red));
            _itemTouchHelper = new ItemTouchHelper(callback);
            _itemTouchHelper.AttachToRecyclerView(recyclerView);

            // Unsubscribed in OnDestroy, which finds the adapter again through the recycler view.
            itemTouchAdapter.ItemMove += ItemTouchAdapterOnItemMove;
            itemTouchAdapter.ItemDelete += ItemTouchAdapterOnItemDelete;

            InitLayout();
        }

        /// <summary>
        /// Makes the toolbar the action bar, shows the up arrow, clears the title and applies theme
        /// colours. The menu formatting here only has effect if OptionsMenu already exists, because
        /// FormatEltariaMenu returns when it is null.
        /// </summary>
        public void InitToolbar()
        {
            var toolBar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolBar);

            if (ViewModel != null)
            {
                // Delete and share are shown only while selecting, and enable-selection only when
                // not.
                var actionBar = new EltariaActionBarBuilder()
                    .ShowShareDeleteButton(ViewModel.IsSelecting)
                    .ShowEnableSelection(!ViewModel.IsSelecting)
                    .ShowSendInviteButton(true)
                    .Build();
                FormatEltariaMenu(actionBar);
            }

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            ColorizeToolbar(toolBar);
            SupportActionBar.Title = string.Empty;
        }

        public IMenu OptionsMenu { get; set; }

        #region MenuItems

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            if (menu == null)
            {
                return true;
            }
            // Stored so later calls to FormatEltariaMenu can reformat the menu after it was
            // created; until then they do nothing.
            OptionsMenu = menu;
            // The menu is inflated first so FormatEltariaMenu has items to format.
            MenuInflater.Inflate(Resource.Menu.floatsmenu, OptionsMenu);

            if (ViewModel != null)
            {
                var actionBar = new EltariaActionBarBuilder()
                    .ShowSendInviteButton(true)
                    .Build();
                FormatEltariaMenu(actionBar);
            }
            return true;
        }

        public void FormatEltariaMenu(EltariaActionBar actionBar)
        {
            var menu = OptionsMenu;
            if (menu == null)
            {
                return;
            }

            menu.FormatEltariaMenu(this, actionBar);
        }

        #endregion

        protected override void OnViewModelSet()
        {
            // Paired with the removal in OnDestroy.
            if (ViewModel != null)
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }

        /// <summary>
        /// Removes the view model and adapter subscriptions, so neither calls into this activity
        /// after it is destroyed.
        /// </summary>
        protected override void OnDestroy()
        {
            if (ViewModel != null)
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;

            var mvxRecyclerView = FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.selectPreferedLanguagesRecyclerView);
            if (mvxRecyclerView != null)
            {
                if (mvxRecyclerView.Adapter as ItemTouchHelperAdapter is ItemTouchHelperAdapter itemTouchAdapter)
                {
                    itemTouchAdapter.ItemMove -= ItemTouchAdapterOnItemMove;
                    itemTouchAdapter.ItemDelete -= ItemTouchAdapterOnItemDelete;
                }
            }

            base.OnDestroy();
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any change of IsSelecting resets the menu to just the send-invite button, the same
            // setup used in OnStart and OnCreateOptionsMenu.
            if(e.PropertyName == nameof(ViewModel.IsSelecting))
            {
                var actionBar = new EltariaActionBarBuilder()
                    .ShowSendInviteButton(true)
                    .Build();

                FormatEltariaMenu(actionBar);
            }

            if(e.PropertyName == nameof(ViewModel.ToastMessage))
            {
				// A new ToastMessage value is shown as a toast as soon as it changes.
				XService.Instance.ToasterClient.DisplayToast(ViewModel.ToastMessage);
            }
        }

        protected override void OnStart()
        {
            base.OnStart();

            if(ViewModel != null)
            {
                // Reformats on every start, so the menu matches again after returning to this
                // screen.
                var actionBar = new EltariaActionBarBuilder()
                    .ShowSendInviteButton(true)
                    .Build();

                FormatEltariaMenu(actionBar);
            }
        }

        #endregion Lifecycle

        private void ItemTouchAdapterOnItemMove(object sender, ItemMoveEventArgs itemMoveEventArgs)
        {
            // Reordering is mirrored into the view model by position. A drag from row 0 to row 2
            // calls SwapItems(0, 2). Without a view model the move is only visual.
            ViewModel?.SwapItems(itemMoveEventArgs.FromPosition, itemMoveEventArgs.ToPosition);
        }

        private void ItemTouchAdapterOnItemDelete(object sender, ItemDeleteEventArgs e)
        {
            // The lifted comparison is false when the view model, its list or e is null, so
            // missing data is ignored. With 3 languages, position 2 is removed and position 3 is
            // skipped.
            if(ViewModel?.UserContentLanguages?.Count > e?.Position)
            {
                var setting = ViewModel.UserContentLanguages[e.Position];
                // The row is removed by entering selection mode, selecting that entry, running
                // RemoveLanguagesCommand and leaving selection mode. If the view model reports
                // each IsSelecting change, the menu is reformatted too.
                ViewModel.IsSelecting = true;
                ViewModel.SelectItemCommand.Execute(setting);
                ViewModel.RemoveLanguagesCommand.Execute();
                ViewModel.IsSelecting = false;

                // Redraws every row so the list matches the view model after the removal.
                FindViewById<MvxRecyclerView>(Resource.Id.selectPreferedLanguagesRecyclerView).GetAdapter().NotifyDataSetChanged();
            }
        }

        #region IOnStartDragListener implem

        public void OnStartDrag(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder viewHolder)
        {
            // Starts a drag of the given row through the helper attached in OnCreate.
            _itemTouchHelper.StartDrag(viewHolder);
        }

        #endregion IOnStartDragListener implem

        #region ActionBar Events
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The send-invite item the screen shows opens the language selection screen; every item
            // returns true, so none is passed on to the base class.
            if (item.ItemId == Resource.Id.menuItem_NsvSendInviteLabel)
            {
                ViewModel.ShowSelectLanguagesCommand.Execute();
            }

            if (item.ItemId == Android.Resource.Id.Home)
            {
                // The up arrow behaves like the back button.
                this.OnBackPressed();
            }
            return true;
        }
        #endregion ActionBar Events

        #region Layout
        private void InitLayout()
        {
            // Applies theme backgrounds to the page and toolbar and makes the header bold at size
            // 15.
            FindViewById<LinearLayout>(Resource.Id.selectPreferedLanguagesMainLayout).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            FindViewById<TextView>(Resource.Id.selectPreferedLanguagesYouSpeakHeader).FormatViewText(TypefaceStyle.Bold, 15);
            FindViewById<Toolbar>(Resource.Id.toolbar).SetBackgroundColor(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor());
        }

        private void ColorizeToolbar(Toolbar toolbar)
        {
            // Tints the toolbar with TopMenuForegroundColor. This covers image buttons such as the
            // up arrow, plus the compound drawables of each action menu item one level inside an
            // ActionMenuView.
            var colorFilter = new PorterDuffColorFilter(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            for (int i = 0; i < toolbar.ChildCount; i++)
            {
                var v = toolbar.GetChildAt(i);
                if (v is ImageButton imageButton)
                {
                    imageButton.Drawable.SetColorFilter(new PorterDuffColorFilter(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn));
                }
                if (v is AndroidX.AppCompat.Widget.AppCompatImageButton collapseButton)
                {
                    collapseButton.Drawable.SetColorFilter(new PorterDuffColorFilter(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn));
                }
                if (v is AndroidX.AppCompat.Widget.ActionMenuView actionMenuView)
                {
                    for (int j = 0; j < actionMenuView.ChildCount; j++)
                    {
                        var innerView = actionMenuView.GetChildAt(j);
                        if (innerView is AndroidX.AppCompat.View.Menu.ActionMenuItemView actionMenuItemView)
                        {
                            // Android returns four compound drawables (left, top, right, bottom).
                            // Empty slots are null and skipped.
                            int drawablesCount = actionMenuItemView.GetCompoundDrawables().Length;
                            for (int k = 0; k < drawablesCount; k++)
                            {
                                if (actionMenuItemView.GetCompoundDrawables()[k] != null)
                                {
                                    // Set the color filter directly because calling 
                                    // invalidate() on the view has no effect after the 
                                    // click has happened therefore the tint effect will
                                    // not show after the user click
                                    var finalK = k;
                                    // finalK copies k because the posted lambda runs later, after
                                    // the loop has moved on. Capturing k itself would read its
                                    // final value, 4, which is out of range.
                                    innerView.Post(() => actionMenuItemView.GetCompoundDrawables()[finalK].SetColorFilter(colorFilter));
                                }
                            }
                        }
                    }
                }
            }
            toolbar.SetTitleTextColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
            toolbar.SetSubtitleTextColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());

            // clear FLAG_TRANSLUCENT_STATUS flag:
            Window.ClearFlags(WindowManagerFlags.TranslucentStatus);

            // add FLAG_DRAWS_SYSTEM_BAR_BACKGROUNDS flag to the window
            Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);

            // finally change the color
            if (ThemeService.Instance.StatusBarColorIsWhite)
            {
                // A white status bar takes the toolbar background colour; otherwise it takes the
                // foreground colour.
                Window.SetStatusBarColor(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor());
            }
            else
            {
                Window.SetStatusBarColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
            }
        }

        private IDictionary<int, StaticBindableAdapter.StaticBindingSet> GetStaticBindingSet ()
        {
            // Builds the map the adapter uses to style rows, keyed by row layout (here only
            // item_dragable_language). Each Bind names a view id in that layout and Do gives its
            // styling: name text at size 15, a drag handle tinted ButtonsColor, a themed checkbox
            // and a separator in ListSeparatorColor.
            var StaticBindingSetDictionary = new Dictionary<int, StaticBindableAdapter.StaticBindingSet>();
            var languageAvailableBindingSet = new StaticBindableAdapter.StaticBindingSet();
            languageAvailableBindingSet.Bind<TextView>(Resource.Id.rowLanguageName)
                .Do(textView =>
                {
                    textView.FormatViewText(TypefaceStyle.Normal, 15);
                });

            languageAvailableBindingSet.Bind<ImageView>(Resource.Id.languageTouchHandle)
                .Do(v => v.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor()));

            languageAvailableBindingSet.Bind<CheckBox>(Resource.Id.rowLanguageCheckBox)
                .Do(v => v.FormatViewCheckBox());

            languageAvailableBindingSet.Bind<View>(Resource.Id.rowLanguageSeparator)
                .Do(v =>
                {
                    v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()); 
                });

            StaticBindingSetDictionary.Add(Resource.Layout.item_dragable_language, languageAvailableBindingSet);
            return StaticBindingSetDictionary;
        }
        #endregion Layout
    }
}
