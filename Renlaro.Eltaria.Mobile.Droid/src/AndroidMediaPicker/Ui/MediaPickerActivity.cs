/*
 * Hosts a media picker screen that runs in one of two modes, chosen in OnViewModelSet. In local
 * mode it loads device albums into a spinner and returns the picked items as a parcelable activity
 * result. In shared mode it shows the view model's available media and hands the selection back
 * through the view model's command. OnCreate finds the views, then sets up capture, the toolbar,
 * the selected-item collection, the bottom toolbar, the spinner and the album loader in that
 * order. The activity acts as selection provider and check-state listener, so its collection is
 * exposed through ProvideSelectedItemCollection and check changes arrive in OnUpdate. The
 * SelectionSpec singleton supplies the minimum count and the capture settings.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Bumptech.Glide;
using Bumptech.Glide.Load.Resource.Bitmap;
using Bumptech.Glide.Request;
using Google.Android.Material.AppBar;
using Newtonsoft.Json;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Share.GeneralCase;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Collections.Generic;
using System.Linq;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Model;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Adapter;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Widget;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Utils;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Ui.Adapter;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.ViewModel;
using MvvmCross.Platforms.Android.Views;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Ui
{
    [Activity(
        Theme = "@style/RootTheme",
        ScreenOrientation = ScreenOrientation.Portrait,
        NoHistory = false)]
    [Register("renlaro.eltaria.mobile.droid.androidmediapicker.ui.MediaPickerActivity")]
    public class MediaPickerActivity : MvxActivity<MultiMediaImagePickerViewModel>,
             MediaFolderCollection.IAlbumCallbacks,
        AdapterView.IOnItemSelectedListener,
        MediaPickerMediaSelectionFragment.ISelectionProvider,
        View.IOnClickListener,
        AppBarLayout.IOnOffsetChangedListener,
        MediaPickerItemAdapter.ICheckStateListener,
        MediaPickerItemAdapter.IOnMediaClickListener,
        MediaPickerItemAdapter.IOnPhotoCapture
    {
        /// <summary>
        /// Key under which the picked items go into the result intent, as a parcelable list, both
        /// from ReturnSelectedMedias and from a capture.
        /// </summary>
        public const string ExtraResultSelection = "extra_result_selection";
        public const string ExtraResultSelectionPath = "extra_result_selection_path";
        public const string ExtraResultOriginalEnable = "extra_result_original_enable";
        private const int RequestCodePreview = 23;
        /// <summary>
        /// Passed to DispatchCaptureIntent in Capture and matched again in OnActivityResult to
        /// recognise the camera's reply.
        /// </summary>
        private const int RequestCodeCapture = 24;
        public const string CheckState = "checkState";
        public const string SelectionSpecKey = "selectionSpec";

        // Media Store Compat -> The capture logic
        private MediaStoreCompat _mediaStoreCompat;
        /// <summary>
        /// Holds the current selection; the selection fragment reaches it through
        /// ProvideSelectedItemCollection, and UpdateBottomToolbar and UpdateCurrentImage read its
        /// count and contents.
        /// </summary>
        private SelectedMediaPickerItemCollection _selectedCollection;
        /// <summary>
        /// The shared SelectionSpec singleton, taken in OnViewModelSet; the Configure methods in
        /// OnCreate read it.
        /// </summary>
        private SelectionSpec _spec;

        private readonly MediaFolderCollection _albumCollection = new MediaFolderCollection();
        /// <summary>
        /// Set by OnOffsetChanged; OnItemSelected reads it to decide whether to reopen the
        /// collapsing header.
        /// </summary>
        private bool _expanded = true;
        private AndroidX.AppCompat.Widget.Toolbar _toolbar;
        private MediaPickerFolderSpinner _albumsSpinner;
        private MediaPickerFolderAdapter _albumsAdapter;
        private TextView _buttonPreview;
        private TextView _buttonApply;
        private TextView _buttonAlbumSpinner;

        private View _container;
        private ImageView _selectedImage;

        private AppBarLayout _appBarLayout;
        private CollapsingToolbarLayout _collapsing;
        private LinearLayout _originalLayout;
        private CheckRadioView _original;
        private bool _originalEnabled;

        private View _emptyView;

        /// <summary>
        /// True when no navigation-bearing view model is present; it decides which Configure steps
        /// run and how ReturnSelectedMedias delivers the result.
        /// </summary>
        private bool _isLocalMediaPicker;

        /// <summary>
        /// A view model with a non-null Nav selects shared mode; anything else selects local mode,
        /// which also creates the album adapter that ConfigureAlbumSpinner and the album callbacks
        /// need. Both OnCreate's Configure calls and _albumsAdapter depend on this having run
        /// before them.
        /// </summary>
        protected override void OnViewModelSet()
        {
            if (ViewModel != null && ViewModel.Nav != null)
            {
                this._spec = SelectionSpec.GetInstance();
                _isLocalMediaPicker = false;
            }
            else
            {
                _isLocalMediaPicker = true;
                this._spec = SelectionSpec.GetInstance();
                _albumsAdapter = new MediaPickerFolderAdapter(this, null, false);
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The Secure window flag blocks screenshots and screen recording unless the current
            // session allows them.
            if (!EltariaApp.Instance.IsScreenShotAvailableForCurrentSession)
            {
                this.Window.SetFlags(Android.Views.WindowManagerFlags.Secure, Android.Views.WindowManagerFlags.Secure);
            }
            else
            {
                this.Window.ClearFlags(Android.Views.WindowManagerFlags.Secure);
            }

            // A restored instance finishes itself, though the setup below still runs for this
            // pass.
            if (savedInstanceState != null)
            {
                this.Finish();
            }
            SetContentView(Resource.Layout.media_picker_activity);

            this._selectedCollection = new SelectedMediaPickerItemCollection(this);

            // ConfigureViews must come first because every later step uses the views it finds; the
            // selected collection is set up before ConfigureShareableSelectedMedia and
            // UpdateBottomToolbar read it.
            ConfigureViews();
            ConfigureMediaStoreCompat();
            ConfigureToolbar();
            ConfigureSelectedMediaCollection(savedInstanceState);
            ConfigureShareableSelectedMedia();
            UpdateBottomToolbar();
            ConfigureAlbumSpinner();
            ConfigureAlbumCollection(savedInstanceState);

            // Shared mode has no album loader, so its media fragment is shown straight from the
            // view model.
            if (!_isLocalMediaPicker)
            {
                ShowShareMediaSelectionFragment();
            }
        }

        /// <summary>
        /// The spec is written as JSON under SelectionSpecKey, and the selected collection saves
        /// its own state into the same bundle.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            string jsonStringSpec = JsonConvert.SerializeObject(this._spec);
            outState.PutString(SelectionSpecKey, jsonStringSpec);
            _selectedCollection.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Disposes the view wrappers and clears the fields. Methods that check _selectedImage for
        /// null then do nothing if they are called after destruction.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            _selectedImage.Dispose();
            _appBarLayout.Dispose();
            _toolbar.Dispose();
            _buttonAlbumSpinner.Dispose();
            _buttonPreview.Dispose();
            _collapsing.Dispose();
            _buttonApply.Dispose();
            _container.Dispose();
            _emptyView.Dispose();
            _originalLayout.Dispose();
            _original.Dispose();

            _selectedImage = null;
            _appBarLayout = null;
            _toolbar = null;
            _buttonAlbumSpinner = null;
            _buttonPreview = null;
            _collapsing = null;
            _buttonApply = null;
            _container = null;
            _emptyView = null;
            _originalLayout = null;
            _original = null;
        }

        /// <summary>
        /// With nothing selected it shows the first available media; otherwise it shows the
        /// selected item with the lowest Order. For example, items with Order 3 and 1 show the one
        /// with 1. Nothing is loaded when both lists are empty.
        /// </summary>
        public void InitializeCurrentImage()
        {
            if (ViewModel != null && _selectedImage != null)
            {
                UploadImageViewModel uploadImageViewModel = null;

                if (!ViewModel.SelectedMedias.Safe().Any())
                {
                    uploadImageViewModel = ViewModel.AvailableMedias.Safe().FirstOrDefault();
                }
                else
                {
                    uploadImageViewModel = ViewModel.SelectedMedias.Safe().OrderBy(s => s.Order).FirstOrDefault();
                }

                if (uploadImageViewModel != null)
                {
                    var availableMedia = uploadImageViewModel.ToParcelableAvailableMedia();
                    SetCurrentImageImpl(availableMedia);
                }
            }
        }

        public void SetCurrentLocalImage(LocalMediaPickerItem item)
        {
            SetCurrentImageImpl(item);
        }

        /// <summary>
        /// Loads the item's HD URI as a bitmap through Glide with a 350 cross-fade, centre-cropped
        /// and at immediate priority. It skips the load when the image view has been cleared.
        /// </summary>
        private void SetCurrentImageImpl(IMediaPickerItem item)
        {
            if (_selectedImage != null)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(this)
                    .AsBitmap()
                    .Load(item.GetHdUri())
                    .Transition(BitmapTransitionOptions.WithCrossFade(350))
                    .Apply(new RequestOptions()
                            .CenterCrop()
                            .SetPriority(Priority.Immediate)
                    )
                    .Into(_selectedImage);
            }
        }

        /// <summary>
        /// Does nothing when the view model has no available media, so the container and empty view
        /// keep their layout defaults. CommitAllowingStateLoss lets the replace go through even
        /// after state has been saved.
        /// </summary>
        private void ShowShareMediaSelectionFragment()
        {
            if (ViewModel != null && ViewModel.AvailableMedias.Any())
            {
                _container.Visibility = Android.Views.ViewStates.Visible;
                _emptyView.Visibility = Android.Views.ViewStates.Gone;
                var media = MediaPickerMediaSelectionFragment.NewInstance(this.ViewModel.AvailableMedias, this.ViewModel.MaxMedias, this.ViewModel.MinMedias);
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.container, media, typeof(MediaPickerMediaSelectionFragment).Name).CommitAllowingStateLoss();
            }
        }

        /// <summary>
        /// The original-enabled flag is read back only from a restored bundle; on a fresh start it
        /// stays false.
        /// </summary>
        private void ConfigureSelectedMediaCollection(Bundle savedInstanceState)
        {
            _selectedCollection.OnCreate(savedInstanceState);
            if (savedInstanceState != null)
            {
                _originalEnabled = savedInstanceState.GetBoolean(CheckState);
            }
        }

        /// <summary>
        /// Only local mode starts the album loader. Its results come back through OnAlbumLoad, and
        /// the restored CurrentSelection decides which album is shown first.
        /// </summary>
        private void ConfigureAlbumCollection(Bundle savedInstanceState)
        {
            if (_isLocalMediaPicker)
            {
                _albumCollection.OnCreate(this, this);
                _albumCollection.OnRestoreInstanceState(savedInstanceState);
                _albumCollection.LoadAlbums();
            }
        }

        /// <summary>
        /// Seeds the collection with the view model's preselected media so that the apply button
        /// and the preview start from them.
        /// </summary>
        private void ConfigureShareableSelectedMedia()
        {
            if (ViewModel != null && _selectedCollection != null && ViewModel.SelectedMedias.Safe().Any())
            {
                _selectedCollection.SetSelectedUploadViewModels(ViewModel.SelectedMedias);
            }
        }

        /// <summary>
        /// In shared mode the spinner is never created and its button is hidden, so the album
        /// callbacks below are only wired in local mode.
        /// </summary>
        private void ConfigureAlbumSpinner()
        {
            if (_isLocalMediaPicker)
            {
                _albumsSpinner = new MediaPickerFolderSpinner(this);
                _albumsSpinner.SetOnItemSelectedListener(this);
                _albumsSpinner.SetSelectedTextView(_buttonAlbumSpinner);
                _albumsSpinner.SetPopupAnchorView(_toolbar);
                _albumsSpinner.SetAdapter(_albumsAdapter);
            }
            else
            {
                _buttonAlbumSpinner.Visibility = Android.Views.ViewStates.Gone;
            }

        }

        private void ConfigureViews()
        {
            _selectedImage = FindViewById<ImageView>(Resource.Id.selectedImage);
            _appBarLayout = FindViewById<AppBarLayout>(Resource.Id.appbar);
            _toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            _buttonAlbumSpinner = FindViewById<TextView>(Resource.Id.button_album_spinner);
            _buttonPreview = FindViewById<TextView>(Resource.Id.button_preview);
            _collapsing = FindViewById<CollapsingToolbarLayout>(Resource.Id.collapsing);
            _buttonApply = FindViewById<TextView>(Resource.Id.button_apply);
            _buttonPreview.SetOnClickListener(this);
            _buttonApply.SetOnClickListener(this);
            _container = this.FindViewById(Resource.Id.container);
            _emptyView = this.FindViewById(Resource.Id.empty_view);
            _originalLayout = FindViewById<LinearLayout>(Resource.Id.original_layout);
            _original = FindViewById<CheckRadioView>(Resource.Id.original);
            _originalLayout.SetOnClickListener(this);
            // Sets the preview image height to the screen width so the image is square; for
            // example, a screen 1080 pixels wide gives a 1080 × 1080 image.
            _selectedImage.LayoutParameters.Height = ApplicationContext.Resources.DisplayMetrics.WidthPixels;
            _appBarLayout.AddOnOffsetChangedListener(this);
        }

        /// <summary>
        /// Makes the collapsing area transparent, hides the title, shows the up button and tints
        /// its icon with the theme's button color.
        /// </summary>
        private void ConfigureToolbar()
        {
            _collapsing.SetBackgroundColor(new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(this, Android.Resource.Color.Transparent)));
            SetSupportActionBar(_toolbar);
            AndroidX.AppCompat.App.ActionBar actionBar = this.SupportActionBar;
            actionBar.SetDisplayShowTitleEnabled(false);
            actionBar.SetDisplayHomeAsUpEnabled(true);
            _toolbar.NavigationIcon.SetTint(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        }

        /// <summary>
        /// A camera helper is created only in local mode with capture enabled; that mode requires a
        /// CaptureStrategy and throws when it is missing. Capture and OnActivityResult rely on
        /// _mediaStoreCompat being set only here.
        /// </summary>
        private void ConfigureMediaStoreCompat()
        {
            if (_isLocalMediaPicker && _spec.Capture)
            {
                _mediaStoreCompat = new MediaStoreCompat(this);
                if (_spec.CaptureStrategy == null) throw new Exception("CaptureStrategy needs to be set");
                _mediaStoreCompat.SetCaptureStrategy(_spec.CaptureStrategy);
            }
        }

        /// <summary>
        /// Enables and labels apply and preview from the selected count and the spec's
        /// MinImageSelectable. In shared mode with a minimum of 2: zero selected shows the
        /// must-select error with 2 and disables both buttons, one selected formats the label with
        /// 1 and stays disabled because 1 &lt; 2, and two enables both. Local mode only needs one
        /// item. A negative minimum with zero selected matches no branch, so the buttons keep their
        /// previous states.
        /// </summary>
        private void UpdateBottomToolbar()
        {
            int selectedCount = _selectedCollection.Count();

            int count = _spec.MinImageSelectable;
            if (selectedCount == 0)
            {
                _buttonApply.Text = AndroidMediaPickerStrings.TxtApplyButtonDefaultLabel;

                if (_isLocalMediaPicker)
                {
                    _buttonPreview.Enabled = false;
                    _buttonApply.Enabled = false;
                }
                else
                {
                    if (count == 0)
                    {
                        _buttonPreview.Enabled = true;
                        _buttonApply.Enabled = true;
                    }
                    else if (count == 1)
                    {
                        IncapableCause cause = new IncapableCause(AndroidMediaPickerStrings.TxtErrorMustSelectOnePictureLabel);
                        IncapableCause.HandleCause(this, cause);
                        _buttonPreview.Enabled = false;
                        _buttonApply.Enabled = false;
                    }
                    else if (count > 1)
                    {
                        IncapableCause cause = new IncapableCause(string.Format(AndroidMediaPickerStrings.TxtErrorMustSelectMultiplePictureLabel, count));
                        IncapableCause.HandleCause(this, cause);
                        _buttonPreview.Enabled = false;
                        _buttonApply.Enabled = false;
                    }
                }
            }
            else if (selectedCount == 1 && _spec.SingleSelectionModeEnabled())
            {
                _buttonPreview.Enabled = true;
                _buttonApply.Text = AndroidMediaPickerStrings.TxtApplyButtonDefaultLabel;
                _buttonApply.Enabled = true;
            }
            else
            {
                _buttonApply.Text = string.Format(AndroidMediaPickerStrings.TxtApplyButtonLabel, selectedCount);
                if (!_isLocalMediaPicker)
                {
                    if (selectedCount >= count)
                    {
                        _buttonPreview.Enabled = true;
                        _buttonApply.Enabled = true;
                    }
                    else
                    {
                        _buttonPreview.Enabled = false;
                        _buttonApply.Enabled = false;
                    }
                }
                else
                {
                    _buttonPreview.Enabled = true;
                    _buttonApply.Enabled = true;
                }
            }
            // The original toggle and the preview button are hidden after every update, whatever
            // enabled state was set above.
            _originalLayout.Visibility = Android.Views.ViewStates.Invisible;
            _buttonPreview.Visibility = Android.Views.ViewStates.Invisible;
        }

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.button_preview)
            {
            }
            else if (v.Id == Resource.Id.button_apply)
            {
                ReturnSelectedMedias();
            }
            else if (v.Id == Resource.Id.original_layout)
            {
            }
        }

        /// <summary>
        /// Local mode returns the selection as parcelables with Result.Ok and closes the activity.
        /// Shared mode writes the selection into the view model and runs its command, leaving
        /// navigation to that command.
        /// </summary>
        public void ReturnSelectedMedias()
        {
            if (_isLocalMediaPicker)
            {
                Intent result = new Intent();
                var selection = _selectedCollection.AsAlbums();
                result.PutParcelableArrayListExtra(ExtraResultSelection, selection.Cast<IParcelable>().ToList());
                SetResult((Result)Android.App.Result.Ok, result);
                this.Finish();
            }
            else
            {
                this.ViewModel.SelectedMedias = _selectedCollection.AsUploadViewModels();
                this.ViewModel.MediasSelectedCommand.Execute();
            }
        }

        /// <summary>
        /// Records the position so the album collection can save and restore it, then reads the
        /// album from the adapter's cursor at that row. The all-media album gets an extra capture
        /// count when capture is enabled.
        /// </summary>
        public void OnItemSelected(AdapterView parent, View view, int position, long id)
        {
            _albumCollection.CurrentSelection = position;
            _albumsAdapter.Cursor.MoveToPosition(position);
            MediaPickerFolder album = MediaPickerFolder.ValueOf(_albumsAdapter.Cursor);
            if (album.IsAll && SelectionSpec.GetInstance().Capture)
            {
                album.AddCaptureCount();
            }

            OnAlbumSelected(album);
            // _expanded is true when the app bar's offset is nonzero, that is, when it has moved
            // away from fully open; in that case the header is reopened.
            if (_expanded)
            {
                _collapsing.Expand(300);
            }
        }

        public void OnNothingSelected(AdapterView parent)
        {
        }

        /// <summary>
        /// The cursor swap happens at once, while the selection restore and fragment change are
        /// posted to the main looper so that they run on the UI thread after the swap.
        /// </summary>
        public void OnAlbumLoad(ICursor cursor)
        {
            _albumsAdapter.SwapCursor(cursor);
            new Handler(Looper.MainLooper).Post(() =>
            {
                cursor.MoveToPosition(_albumCollection.CurrentSelection);
                _albumsSpinner.SetSelection(this, _albumCollection.CurrentSelection);
                var album = MediaPickerFolder.ValueOf(cursor);
                if (album.IsAll && SelectionSpec.GetInstance().Capture)
                {
                    album.AddCaptureCount();
                }

                OnAlbumSelected(album);
            });

        }

        /// <summary>
        /// Clearing the adapter's cursor stops it from using a cursor the loader has dropped.
        /// </summary>
        public void OnAlbumReset()
        {
            _albumsAdapter.SwapCursor(null);
        }

        /// <summary>
        /// An empty all-media album shows the empty view. Any other album removes the existing
        /// fragment, found by its tag, before the replace adds a new fragment built for this album.
        /// </summary>
        private void OnAlbumSelected(MediaPickerFolder album)
        {
            if (album.IsAll && album.IsEmpty)
            {
                _container.Visibility = Android.Views.ViewStates.Gone;
                _emptyView.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                _container.Visibility = Android.Views.ViewStates.Visible;
                _emptyView.Visibility = Android.Views.ViewStates.Gone;
                var media = MediaPickerMediaSelectionFragment.NewInstance(album);
                AndroidX.Fragment.App.Fragment old = SupportFragmentManager.FindFragmentByTag(typeof(MediaPickerMediaSelectionFragment).Name);
                if (old != null)
                {
                    SupportFragmentManager.BeginTransaction().Remove(old).Commit();
                }
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.container, media, typeof(MediaPickerMediaSelectionFragment).Name).CommitAllowingStateLoss();
            }
        }

        /// <summary>
        /// Called when an item's check state changes. It refreshes the preview image and the bottom
        /// toolbar, then passes the selection as URIs and as strings to the spec's listener when
        /// one is set.
        /// </summary>
        public void OnUpdate(IMediaPickerItem item)
        {
            // notify bottom toolbar that check state changed.
            UpdateCurrentImage();
            UpdateBottomToolbar();

            if (_spec.OnSelectedListener != null)
            {
                _spec.OnSelectedListener.OnSelected(_selectedCollection.AsListOfUri(), _selectedCollection.AsListOfString());
            }
        }

        /// <summary>
        /// Shows the selected item with the highest Order, i.e. the latest addition; with orders 1,
        /// 2 and 5 it shows 5. With an empty selection it falls back to InitializeCurrentImage.
        /// </summary>
        public void UpdateCurrentImage()
        {
            if (_selectedImage == null)
                return;

            var lastAddedMedia = _selectedCollection.AsUploadViewModels().Safe().OrderBy(m => m.Order).LastOrDefault();

            if (lastAddedMedia != null)
            {
                ParcelableAvailableMedia parcelAvailableMedia = lastAddedMedia.ToParcelableAvailableMedia();
                SetCurrentImageImpl(parcelAvailableMedia);
            }
            else
            {
                this.InitializeCurrentImage();
            }
        }


        public void OnMediaClick(MediaPickerFolder album, IMediaPickerItem item, int adapterPosition)
        {
        }

        public SelectedMediaPickerItemCollection ProvideSelectedItemCollection()
        {
            return _selectedCollection;
        }

        /// <summary>
        /// Does nothing unless ConfigureMediaStoreCompat created the helper, that is, in local mode
        /// with capture enabled.
        /// </summary>
        public void Capture()
        {
            if (_mediaStoreCompat != null)
            {
                _mediaStoreCompat.DispatchCaptureIntent(this, RequestCodeCapture);
            }
        }

        /// <summary>
        /// Any result other than Ok, including a cancelled camera, is ignored.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode != Result.Ok)
                return;


            if (requestCode == RequestCodePreview)
            {

            }
            else if (requestCode == RequestCodeCapture)
            {
                // The captured photo is returned alone as a one-item selection, and the picker
                // then closes.
                Android.Net.Uri contentUri = _mediaStoreCompat.CurrentPhotoUri;
                List<LocalMediaPickerItem> items = new List<LocalMediaPickerItem>();
                items.Add(GetMediaPickerItem(contentUri));
                Intent result = new Intent();
                result.PutParcelableArrayListExtra(ExtraResultSelection, items.Cast<IParcelable>().ToList());
                SetResult((Result)Android.App.Result.Ok, result);

                // Below API 21 the read and write grants given to the camera for this URI are
                // revoked explicitly before finishing.
                if ((int)Build.VERSION.SdkInt < 21)
                {
                    RevokeUriPermission(contentUri, ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
                }

                Finish();
            }
        }

        private LocalMediaPickerItem GetMediaPickerItem(Android.Net.Uri contentUri)
        {
            return this.GetLocalMediaPickerItemFromContentUri(contentUri);
        }

        /// <summary>
        /// The toolbar's up button takes the same path as the back key, so it also reports
        /// Canceled.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            // The result is set to Canceled before the base handler finishes the activity, so the
            // caller gets a cancel rather than a leftover result.
            SetResult(Result.Canceled);
            base.OnBackPressed();
        }

        public void OnOffsetChanged(AppBarLayout appBarLayout, int verticalOffset)
        {
            _expanded = verticalOffset != 0;
        }
    }
}
