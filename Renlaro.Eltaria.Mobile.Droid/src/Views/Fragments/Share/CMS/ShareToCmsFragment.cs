/*
 * Shows a form for sharing content to a CMS. The form has title and description fields, an
 * already-shared banner, a media button, a CMS picker, an image area, a link area and a date/time
 * schedule block. After the view is created, InitLayout looks up and themes the views, subscribes
 * to the view model, then runs each Set* method once so the screen matches the current state.
 * ViewModelOnPropertyChanged later reruns only the Set* methods tied to the property that changed.
 * The action bar shows a share-delete button while DisplayedScheduleInfo is set, and
 * OnOptionsItemSelected routes that button to DeleteScheduleCommand.
 */
using System.ComponentModel;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using AndroidX.Core.View;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Google.Android.Material.FloatingActionButton;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Share.CMS;
using ColorConverterExtension = Renlaro.Eltaria.Mobile.Droid.Extensions.ColorConverterExtension;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.CMS
{
    /// <summary>
    /// Presented inside RootViewModel's content_frame, using the four fragment enter, exit and pop
    /// animations.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true,
        Resource.Animation.fragment_enter, Resource.Animation.fragment_exit, Resource.Animation.fragment_pop_enter, Resource.Animation.fragment_pop_exit, int.MinValue, null, false, null, "", MvxPopBackStack.Inclusive)]
    public class ShareToCmsFragment : FragmentBase<ShareToCmsViewModel>
    {
        /// <summary>
        /// All view fields are filled in InitLayout, and the Set* methods read them, so those
        /// methods assume InitLayout has already run.
        /// </summary>
        private EditText _contentTitle;
        private EditText _contentDescription;
        private RelativeLayout _alreadySharedLayout;
        private ImageView _alreadySharedIcon;
        private TextView _alreadySharedText;
        private ImageView _mediaButton;
        private ImageView _pickerIcon;

        /// <summary>
        /// Layout resource this fragment inflates.
        /// </summary>
        protected override int FragmentId => Resource.Layout.ShareToCMSFragment;

        /// <summary>
        /// The home menu entry is marked as selected while this screen is shown.
        /// </summary>
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        /// <summary>
        /// Shows a back arrow as the left action bar button.
        /// </summary>
        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity) Activity).SetBackArrow();
        }

        public override void OnStart()
        {
            base.OnStart();
            if (ViewModel != null)
            {
                SetSupportActionBarTitle();
                // Shows the share-delete button only when schedule info exists;
                // SetDisplayedScheduleInfo also handles the case where it is null.
                if (ViewModel.DisplayedScheduleInfo != null)
                {
                    var eltariaActionBar = new EltariaActionBarBuilder()
                        .ShowShareDeleteButton(true)
                        .Build();

                    ((RootActivity) Activity).FormatEltariaMenu(eltariaActionBar);
                }
            }
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity) Activity).SupportActionBar.Title = "";
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Records that this screen was viewed, once base creation has produced the view.
            AppLogger.Instance.TrackView(this);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // InitLayout reads every control through View, so it is skipped when no view was
            // created.
            if (view == null)
            {
                return;
            }

            InitLayout();
        }

        private void InitLayout()
        {
            _contentTitle = View.FindViewById<EditText>(Resource.Id.content_title);
            _contentDescription = View.FindViewById<EditText>(Resource.Id.content_description);
            _alreadySharedLayout = View.FindViewById<RelativeLayout>(Resource.Id.already_shared_layout);
            _alreadySharedIcon = View.FindViewById<ImageView>(Resource.Id.already_shared_icon);
            _alreadySharedText = View.FindViewById<TextView>(Resource.Id.already_shared_text);
            _mediaButton = View.FindViewById<ImageView>(Resource.Id.medias_button);

            //TITLE TEXT
            var titleLinkTitleTextView = View.FindViewById<TextView>(Resource.Id.content_title_label);
            // Labels are styled at size 15, the title with FormatViewText and the playlist and
            // description labels with FormatDialogText.
            ThemeHelper.FormatViewText(titleLinkTitleTextView, TypefaceStyle.Normal, 15f);

            //PLAYLIST LABEL
            var playlistChooseText = View.FindViewById<TextView>(Resource.Id.playlist_choose_text);
            ThemeHelper.FormatDialogText(playlistChooseText, TypefaceStyle.Normal, 15f);

            //DESCRIPTION TEXT
            var descriptionLinkTitleTextView = View.FindViewById<TextView>(Resource.Id.content_description_label);
            ThemeHelper.FormatDialogText(descriptionLinkTitleTextView, TypefaceStyle.Normal, 15f);

            //FORMAT FIELDS AND TITLES
            ThemeHelper.FormatViewEdit(_contentTitle);
            ThemeHelper.FormatViewEdit(_contentDescription);
            ThemeHelper.FormatViewText(_alreadySharedText, TypefaceStyle.Normal, 15f);

            //DATE & TIME SELECTION VIEWS
            //1. Date and time texts
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.date_time_schedule_time), TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.date_time_schedule_date), TypefaceStyle.Normal, 15f);
            //2. Title
            var dateTimeTextView = View.FindViewById<TextView>(Resource.Id.date_time_schedule_title);
            ThemeHelper.FormatViewText(dateTimeTextView, TypefaceStyle.Normal, 15f);
            //3. Title color
            dateTimeTextView.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            //4. Icon color
            View.FindViewById<ImageView>(Resource.Id.date_time_schedule_icon)
                .SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            //5. Picker Icon color
            _pickerIcon = View.FindViewById<ImageView>(Resource.Id.already_picker_button);
            // The CMS picker icon follows the theme's foreground color; SetPickerList later
            // decides whether it is shown.
            _pickerIcon.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            // Wrap followed by Mutate gives this view its own drawable instance, so tinting it
            // white does not change other uses of the same resource.
            var iconAlreadyShared = DrawableCompat.Wrap(Context.GetDrawable(Resource.Drawable.ic_cloud_check)).Mutate();
            DrawableCompat.SetTint(iconAlreadyShared, (int) Color.White);

            _alreadySharedIcon.SetImageDrawable(iconAlreadyShared);
            _alreadySharedIcon.SetBackgroundResource(Resource.Drawable.round_content_icon);
            // A ColorStateList with one empty state set matches every state, so the round
            // background always carries the theme's primary background color.
            ViewCompat.SetBackgroundTintList(_alreadySharedIcon, new ColorStateList(new[]
                {
                    new int[0]
                },
                new[]
                {
                    (int) ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor()
                }));

            var iconMedia = DrawableCompat.Wrap(Context.GetDrawable(Resource.Drawable.ic_add_picture24)).Mutate();
            DrawableCompat.SetTint(iconMedia, (int) Color.White);

            _mediaButton.SetImageDrawable(iconMedia);
            _mediaButton.SetBackgroundResource(Resource.Drawable.round_content_icon);
            // The media button background uses a fixed color instead of a theme color.
            ViewCompat.SetBackgroundTintList(_mediaButton, new ColorStateList(new[]
                {
                    new int[0]
                },
                new[]
                {
                    (int) Color.ParseColor("#AA000000")
                }));

            var pickerIcon = DrawableCompat.Wrap(Context.GetDrawable(Resource.Drawable.ic_keyboard_arrow_down_white_24dp)).Mutate();
            // The playlist chooser arrow is tinted with the buttons color, matching the schedule
            // title.
            DrawableCompat.SetTint(pickerIcon, ThemeService.Instance.ButtonsColor.ToAndroidColor());
            View.FindViewById<ImageView>(Resource.Id.share_live_playlist_chooser).SetImageDrawable(pickerIcon);

            if (ViewModel != null)
            {
                // OnViewModelSet has already subscribed, so removing before adding keeps exactly
                // one subscription; without it each change would run the handler twice.
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }

            //UPDATE LAYOUT VIEWS
            SetEditable();
            // Each updater runs once here so the screen reflects the view model's state before any
            // change event arrives.
            SetAlreadyShared();
            SetDisplayButton();
            SetDisplayedScheduleInfo();
            SetPickerList();
            SetImageView();
            SetLinkText();

            //ADD MEDIAS BUTTON
            ThemeHelper.FormatFab(View.FindViewById<FloatingActionButton>(Resource.Id.medias_button));
        }

        private void SetEditable()
        {
            if (ViewModel != null)
            {
                // Touch focus follows IsEditable, and ClearFocus drops any existing focus, so a
                // field that became read-only is not left focused.
                _contentTitle.FocusableInTouchMode = ViewModel.IsEditable;
                _contentTitle.ClearFocus();
                _contentDescription.FocusableInTouchMode = ViewModel.IsEditable;
                _contentDescription.ClearFocus();

                //GRAY COLORING FOR INACTIVE TEXT ENTRIES
                if (ViewModel.IsEditable)
                {
                    // Editable fields get the theme's edit background, while read-only fields go
                    // transparent so they look like plain text.
                    _contentTitle.SetBackgroundColor(ThemeService.Instance.EditBackgroundColor.ToAndroidColor());
                    _contentDescription.SetBackgroundColor(ThemeService.Instance.EditBackgroundColor.ToAndroidColor());
                }
                else
                {
                    _contentTitle.SetBackgroundColor(Color.Transparent);
                    _contentDescription.SetBackgroundColor(Color.Transparent);
                }
            }
        }

        private void SetAlreadyShared()
        {
            // When no CMS is selected, the banner is left in whatever state it already had.
            if ((ViewModel != null) && (ViewModel.SelectedCms != null))
            {
                _alreadySharedLayout.Visibility =
                    ViewModel.SelectedCms.IsAlreadyShared ? ViewStates.Visible : ViewStates.Gone;

                _alreadySharedText.Text = ViewModel.SelectedCms.AlreadySharedTxt;
            }
        }

        private void SetDisplayButton()
        {
            if (ViewModel != null)
            {
                // The media button is shown only while the view model asks for it.
                _mediaButton.Visibility = ViewModel.ShouldDisplayMediasButton
                    ? ViewStates.Visible
                    : ViewStates.Gone;
            }
        }

        private void SetPickerList()
        {
            if (ViewModel != null)
            {
                // The picker arrow is hidden when the CMS cannot be changed.
                _pickerIcon.Visibility = ViewModel.CanSelectCms ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        private void SetImageView()
        {
            if (ViewModel != null)
            {
                // The image area is hidden for a null or empty ImageUrl.
                View.FindViewById<RelativeLayout>(Resource.Id.image_layout).Visibility =
                    string.IsNullOrEmpty(ViewModel.ImageUrl) ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        private void SetLinkText()
        {
            // Also checks that View exists, since this method can be reached from a property
            // change.
            if (ViewModel != null && View != null)
            {
                View.FindViewById<RelativeLayout>(Resource.Id.share_to_cms_link_layout).Visibility =
                    string.IsNullOrEmpty(ViewModel.CmsLink) ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            if (ViewModel != null)
            {
                // First subscription; InitLayout removes and re-adds it, so the handler stays
                // attached once.
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            if (ViewModel != null)
            {
                // Unsubscribing on destroy stops the view model from calling into this fragment
                // after it is gone.
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }
        }

        void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new SelectedCms changes editability, the already-shared banner and the link area
            // together.
            if (e.PropertyName == nameof(ViewModel.SelectedCms))
            {
                SetEditable();
                SetAlreadyShared();
                SetLinkText();
            }

            // The remaining checks are independent, and each property name triggers only its own
            // updater.
            if (e.PropertyName == nameof(ViewModel.ShouldDisplayMediasButton))
            {
                SetDisplayButton();
            }

            if (e.PropertyName == nameof(ViewModel.DisplayedScheduleInfo))
            {
                SetDisplayedScheduleInfo();
            }

            if (e.PropertyName == nameof(ViewModel.CanSelectCms))
            {
                SetPickerList();
            }
        }

        /// <summary>
        /// Both branches rebuild the action bar, so clearing DisplayedScheduleInfo also removes the
        /// share-delete button.
        /// </summary>
        private void SetDisplayedScheduleInfo()
        {
            if (ViewModel != null)
            {
                if (ViewModel.DisplayedScheduleInfo != null)
                {
                    var eltariaActionBar = new EltariaActionBarBuilder()
                        .ShowShareDeleteButton(true)
                        .Build();

                    ((RootActivity) Activity).FormatEltariaMenu(eltariaActionBar);
                }
                else
                {
                    var eltariaActionBar = new EltariaActionBarBuilder()
                        .HideAll()
                        .Build();

                    ((RootActivity) Activity).FormatEltariaMenu(eltariaActionBar);
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only the share-or-delete item triggers an action, but the method returns true for
            // every item, reporting each selection as handled.
            if (item.ItemId == Resource.Id.menuItem_ShareOrDelete)
            {
                ViewModel.DeleteScheduleCommand.Execute(null);
            }

            return true;
        }
    }
}
