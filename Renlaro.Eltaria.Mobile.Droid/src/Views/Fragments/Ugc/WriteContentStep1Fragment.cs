/*
 * Shows the first step of writing content: a media list in an MvxRecyclerView whose items can be
 * dragged with vertical moves turned off, themed item layouts, and an action bar that shows either
 * an enable-selection entry or a share/delete entry depending on ViewModel.IsSelecting.
 * ItemTouchHelperAdapter reports drag moves through ItemMove, and the fragment passes them to
 * ViewModel.SwapItems. The adapter gets the fragment as its IOnStartDragListener, so drags start
 * through the ItemTouchHelper created in OnViewCreated. The PropertyChanged subscription lasts
 * from OnViewModelSet to OnDestroy, while the adapter and click handlers last from OnViewCreated
 * to OnDestroyView. A back press opens a confirmation dialog whose removing choice deletes the
 * auto draft synchronously and pops the back stack.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Dialogs;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Ugc.Article;
using Eltaria.Mobile.EmbeddedResources;
using UgcTexts = Eltaria.Mobile.EmbeddedResources.Ugc;
using View = Android.Views.View;
using StaticBindableAdapter = Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Eltaria.Mobile.Core.ViewModels.Dialogs;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Ugc
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.ugc.WriteContentStep1Fragment")]
    public class WriteContentStep1Fragment : FragmentBase<WriteContentStep1ViewModel>, IOnStartDragListener
    {
        /// <summary>
        /// Stays null until OnViewCreated runs, so OnStartDrag depends on the view having been
        /// created first.
        /// </summary>
        private ItemTouchHelper _itemTouchHelper;
        protected override int FragmentId => Resource.Layout.fragment_write_content_step1;
        protected override int SelectedMenuEntryId => StringExtensions.GetMenuEntryViewId("MenuEntryHome");

        public override void OnViewModelSet()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }
        }

        /// <summary>
        /// Unsubscribes in OnDestroy rather than OnDestroyView, so the handler stays attached while
        /// the view is gone; that is why the handler checks Activity first.
        /// </summary>
        public override void OnDestroy()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }

            base.OnDestroy();
        }

        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A fragment that is not attached has no Activity to cast to RootActivity, so property
            // changes arriving then are ignored.
            if (Activity == null)
            {
                return;
            }

            // Example: with IsSelecting false the bar shows next and enable-selection; with
            // IsSelecting true it shows next and share/delete instead.
            if(e.PropertyName == nameof(ViewModel.CanSend))
            {
                EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
                    .ShowUgcNext()
                    .ShowEnableSelection(!ViewModel.IsSelecting)
                    .ShowShareDeleteButton(ViewModel.IsSelecting)
                    .Build();
                ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
            }

            // Builds the same bar as the CanSend branch; the builder calls are in a different
            // order but set the same flags.
            if (e.PropertyName == nameof(WriteContentStep1ViewModel.IsSelecting))
            {
                EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
                    .ShowUgcNext()
                    .ShowShareDeleteButton(ViewModel.IsSelecting)
                    .ShowEnableSelection(!ViewModel.IsSelecting)
                    .Build();
                ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
            }

        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AppLogger.Instance.TrackView(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            if (view ==  null)
            {
                return;
            }

            MvxRecyclerView mediasRecyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.medias_recycler_view);

            // Styles the views found directly in the fragment layout; the list items are styled
            // separately through the static binding set passed to the adapter.
            SetCustomColors();

            // The `as` cast yields null if the binding context is not an
            // IMvxAndroidBindingContext, and that null is then passed to the adapter.
            var itemTemplateSelector = this.BindingContext as IMvxAndroidBindingContext;
            var itemTouchAdapter = new ItemTouchHelperAdapter(this, itemTemplateSelector, staticBindingSet: GetStaticBindingSet());
            mediasRecyclerView.HasFixedSize = true;
            mediasRecyclerView.Adapter = itemTouchAdapter;

            // The callback drives moves and ItemTouchHelper turns touches into them; after
            // attaching, moves reach ItemTouchAdapterOnItemMove through the event subscribed next.
            ItemTouchHelper.Callback callback = new SimpleItemTouchHelperCallback(itemTouchAdapter, allowMoveVertical: false);
            _itemTouchHelper = new ItemTouchHelper(callback);
            _itemTouchHelper.AttachToRecyclerView(mediasRecyclerView);
            // Removed again in OnDestroyView; if the adapter were replaced in between, the old
            // adapter would keep this handler.
            itemTouchAdapter.ItemMove += ItemTouchAdapterOnItemMove;

            // Subscribed once per created view and removed in OnDestroyView.
            View.FindViewById<ConstraintLayout>(Resource.Id.videoLayout).Click += VideoLayoutOnClick;

            ConfigureOptionsMenu();
        }

        /// <summary>
        /// Maps item layout ids to static styling; only media_photo_0 gets an entry, so items using
        /// other layouts receive no static styling.
        /// </summary>
        private IDictionary<int, StaticBindableAdapter.StaticBindingSet> GetStaticBindingSet()
        {
            var staticBindingSetDictionary = new Dictionary<int, StaticBindableAdapter.StaticBindingSet>();
            AddImageStaticBindingSet(staticBindingSetDictionary);
            return staticBindingSetDictionary;
        }

        /// <summary>
        /// Applied to every bound media_photo_0 item: the container gets a transparent fill with a
        /// button-colored border, the selection overlay gets the button color, and the
        /// selected-state image loads the check icon by name.
        /// </summary>
        private void AddImageStaticBindingSet(Dictionary<int, StaticBindableAdapter.StaticBindingSet> staticBindingSetDictionary)
        {
            var staticBindingSet = new StaticBindableAdapter.StaticBindingSet();
            staticBindingSet.Bind<View>(Resource.Id.media_container).Do(view =>
            {
                var metrics = view.Context.Resources.DisplayMetrics.Density;
                // Density is cut down to a whole number, so a density of 2.75 gives 2 and a 4 px
                // stroke, while 0.75 gives 0 and no visible stroke.
                int px = (int)metrics;
                GradientDrawable gd =new GradientDrawable();
                gd.SetColor(Android.Resource.Color.Transparent.ToColor());
                gd.SetStroke(2 * px, ThemeService.Instance.ButtonsColor.ToAndroidColor());
                view.Background = gd;
            });
            staticBindingSet.Bind<View>(Resource.Id.media_selected).Do(view =>
            {
                view.Background = new ColorDrawable(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            });
            staticBindingSet.BindImageView(Resource.Id.media_selected_state).Load(iconName:"ic_check_white_24dp");
            // Dictionary.Add throws on a duplicate key, so this method may run only once per
            // dictionary.
            staticBindingSetDictionary.Add(Resource.Layout.media_photo_0, staticBindingSet);
        }

        private void SetCustomColors()
        {
            // Used below in the same truncated form as the item border, 2 * (int)density pixels.
            float metrics = Context.Resources.DisplayMetrics.Density;

            View.FindViewById<FrameLayout>(Resource.Id.upload_media_selected_container).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            View.FindViewById<EditText>(Resource.Id.upload_media_selected_title_edit_text).FormatViewEdit();
            View.FindViewById<EditText>(Resource.Id.upload_media_selected_desc_edit_text).FormatViewEdit();
            View.FindViewById<ImageView>(Resource.Id.add_more_media_button).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            View.FindViewById<TextView>(Resource.Id.add_more_media_text).FormatViewText();
            View.FindViewById(Resource.Id.view).SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
            // media_container may not exist in the fragment layout itself, so the null check lets
            // the border be skipped; when present it uses PrimaryBackgroundColor, not the
            // ButtonsColor used for list items.
            View view = View.FindViewById(Resource.Id.media_container);
            if (view != null)
            {
                var drawable = new GradientDrawable();
                drawable.SetColor(Android.Resource.Color.Transparent.ToColor());
                drawable.SetStroke(2 * (int)metrics, ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
                view.Background = drawable;
            }
        }

        private void VideoLayoutOnClick(object sender, EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Detaches the handlers attached in OnViewCreated; it looks the views up again through
        /// View after the base call.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            
            MvxRecyclerView mediasRecyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.medias_recycler_view);
            if (mediasRecyclerView != null)
            {
                // The pattern match skips the unsubscribe when the adapter is missing or of
                // another type.
                if (mediasRecyclerView.Adapter is ItemTouchHelperAdapter itemTouchAdapter)
                {
                    itemTouchAdapter.ItemMove -= ItemTouchAdapterOnItemMove;
                }
            }

            View.FindViewById<ConstraintLayout>(Resource.Id.videoLayout).Click -= VideoLayoutOnClick;
        }

        /// <summary>
        /// Passes the adapter's from and to positions straight to the view model so its item order
        /// follows the list; nothing happens without a view model.
        /// </summary>
        private void ItemTouchAdapterOnItemMove(object sender, ItemTouchHelperAdapter.ItemMoveEventArgs itemMoveEventArgs)
        {
            ViewModel?.SwapItems(itemMoveEventArgs.FromPosition, itemMoveEventArgs.ToPosition);
        }

        /// <summary>
        /// Called by the adapter, which received this fragment as its listener; it needs
        /// _itemTouchHelper to be set already.
        /// </summary>
        public void OnStartDrag(RecyclerView.ViewHolder viewHolder)
        {
            _itemTouchHelper.StartDrag(viewHolder);
        }

        public override void OnStart()
        {
            base.OnStart();

            // Rebuilt on every start so that the current IsSelecting value picks between the
            // share/delete and enable-selection entries.
            if (ViewModel != null)
            {
                EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
                    .ShowUgcNext()
                    .ShowShareDeleteButton(ViewModel.IsSelecting)
                    .ShowEnableSelection(!ViewModel.IsSelecting)
                    .Build();
                ((RootActivity) Activity).FormatEltariaMenu(eltariaActionBar);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Ids outside these four return true without any action, so every item is reported as
            // handled.
            if (item.ItemId != Resource.Id.menuItem_UgcNext && item.ItemId != Resource.Id.txt_next && item.ItemId != Resource.Id.menuItem_ShareOrDelete && item.ItemId != Resource.Id.menuItem_EnableSelection)
            {
                return true;

            }

            if (item.ItemId == Resource.Id.menuItem_UgcNext || item.ItemId == Resource.Id.txt_next)
            {
                ViewModel.ShowNextStepCommand.ExecuteAsync();
            }

            // Removal runs synchronously through Execute, not ExecuteAsync.
            if (item.ItemId == Resource.Id.menuItem_ShareOrDelete)
            {
                ViewModel.RemoveSelectedMediasCommand.Execute();
            }
            if (item.ItemId == Resource.Id.menuItem_EnableSelection)
            {
                // Only turns selection on; when the view model raises the IsSelecting change, the
                // handler above swaps the bar to show share/delete.
                ViewModel.IsSelecting = true;
            }

            return true;
        }
        
        /// <summary>
        /// Always returns true, so back never leaves the step by itself; leaving happens only
        /// through the dialog's second callback.
        /// </summary>
        public override bool OnBackPressed()
        {
            GenericConfirmRemoveViewModel genericConfirmRemoveViewModel = new GenericConfirmRemoveViewModel();
            // The dialog's view model is created and prepared here instead of through navigation,
            // with the changes-lost message and its confirm and cancel labels.
            genericConfirmRemoveViewModel.Prepare(new GenericConfirmRemoveViewModel.Navigation(UgcTexts.TxtChangesLostLabel, UgcTexts.TxtChangesLostConfirmLabel, UgcTexts.TxtChangesLostCancelLabel));

            GenericConfirmRemoveDialogFragment view = new GenericConfirmRemoveDialogFragment();
            view.ViewModel = genericConfirmRemoveViewModel;
            
            // Shown in ChildFragmentManager, so the dialog belongs to this fragment.
            view.Show(ChildFragmentManager, view.Tag);
            // The first callback only dismisses, leaving the user on this step; the second removes
            // the draft, dismisses and pops.
            view.ConfigureButtonClicks(() =>
            {
                view.Dismiss();
            }, () =>
            {
                // RunSync blocks until the draft removal has finished, so the back stack is popped
                // only after it is done.
                AsyncUtils.RunSync(() => UgcService.Instance.RemoveAutoDraft());
                view.Dismiss();
                Activity.SupportFragmentManager.PopBackStackImmediate();
            });
            
            return true;
        }
        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity) Activity).SetBackArrow();
            ((AppCompatActivity) Activity).SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_arrow_back_black_24dp);
        }
        
        protected override void SetSupportActionBarTitle()
        {
            ((AppCompatActivity) Activity).SupportActionBar.Title = UgcTexts.TxtCreateContentTitle;
        }

        /// <summary>
        /// Builds the same bar as OnStart so that it can be called after the view is set up and
        /// from outside the lifecycle.
        /// </summary>
        public void ConfigureOptionsMenu()
        {
            if (ViewModel != null)
            {
                EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
                    .ShowUgcNext()
                    .ShowShareDeleteButton(ViewModel.IsSelecting)
                    .ShowEnableSelection(!ViewModel.IsSelecting)
                    .Build();
                ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
            }
        }
    }
}
