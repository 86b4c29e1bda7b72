/*
 * Shows the admin detail screen for a post from the Usc admin list. The layout has a collapsing
 * header, a backdrop, a round profile badge, publisher and date texts, and comment and
 * delete-group buttons. OnCreateView inflates the layout through the base class, keeps the root in
 * _view and loads images when a Post exists. OnViewCreated installs the fragment's own toolbar and
 * applies theme colours. A PropertyChanged subscription, held from OnViewModelSet until OnDestroy,
 * redraws the title and images when Post changes. OnDestroyView shows the activity toolbar again.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Google.Android.Material.AppBar;
using Google.Android.Material.FloatingActionButton;
using MvvmCross;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Eltaria.Mobile.Common.Logging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.ViewModels.AdminDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using System.ComponentModel;
using Renlaro.Eltaria.Mobile.Droid.Extensions.Resources;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.EventArguments;
using Eltaria.Mobile.Core.Services.Popup;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.DataObject.Media;
using Eltaria.Mobile.Core.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminContent
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.nav_host_fragment, true,
        Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut, popBackStackImmediateFlag: MvxPopBackStack.Inclusive)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.admincontent.UscAdminDetailFragment")]
    public class UscAdminDetailFragment : OldFragmentBase<UscAdminDetailViewModel>
    {
        /// <summary>
        /// Root view kept from OnCreateView. LoadImages reads it with no parameter, and so do the
        /// Post change handler and the toolbar setup, so all of them depend on OnCreateView having
        /// run.
        /// </summary>
        private View _view;

        protected override int FragmentId => Resource.Layout.fragment_usc_admin_detail_sdo;

        protected override int SelectedMenuEntryId => Resource.Id.navItemCommentsAdmin;

        /// <summary>
        /// Builds an action bar setup with every entry hidden. It is handed to the host only when
        /// the host is a RootActivity, so any other host gets nothing and no cast error.
        /// </summary>
        public void ConfigureOptionsMenu()
        {
            EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder().HideAll().Build();

            if (Activity is RootActivity)
            {
                ((RootActivity)Activity)?.FormatEltariaMenu(eltariaActionBar);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            _view = base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // With no Post, the images are not touched here. The Post change handler loads them
            // once Post is set.
            if (ViewModel.Post == null)
            {
                return _view;
            }

            LoadImages();

            return _view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
            {
                return;
            }

            SetupCollapsingToolbarLayout(view);

            InitLayout();
        }

        private void LoadImages()
        {
            // The backdrop is the custom ShowMoreImageView control, found by id in the stored
            // root.
            ShowMoreImageView fLayoutImageView1 = _view.FindViewById<ShowMoreImageView>(Resource.Id.f_usc_admin_detail_backdrop);

            ImageView ivBadge = _view.FindViewById<ImageView>(Resource.Id.f_usc_admin_detail_badge);

            RootActivity activity = (RootActivity)Activity;

            CollapsingToolbarLayout collapsingToolbarLayout =
                _view.FindViewById<CollapsingToolbarLayout>(Resource.Id.f_usc_admin_detail_collapsing_toolbar);

            AppBarLayout appBarLayout =
                _view.FindViewById<AppBarLayout>(Resource.Id.f_usc_admin_detail_app_bar);

            FloatingActionButton fbFab =
                _view.FindViewById<FloatingActionButton>(Resource.Id.f_usc_admin_detail_open_link);

            // settings for fab color
            if (ViewModel.PostHasLink)
            {
                fbFab.SetColorFilter(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            }

            // The header collapses when Post is null, when its MediaList is null, or when the
            // medium square image URL is null or whitespace. In each case the backdrop is hidden,
            // the app bar is collapsed, the collapsing title is turned off, and the activity's
            // action bar shows the title instead.
            if (ViewModel.Post != null)
            {
                if (ViewModel.Post.MediaList == null ||
                    ViewModel.Post.GetImageUrl(MediaSize.MediumSquare).IsNullOrWhiteSpace())
                {
                     fLayoutImageView1.Visibility = ViewStates.Gone;
                     appBarLayout.SetExpanded(false, true);
                     collapsingToolbarLayout.TitleEnabled = false;
                     // Post is known to be non-null here, so ValueOrEmpty turns a missing title
                     // into an empty string.
                     activity.SetSupportActionBarTitle(ViewModel.Post?.Title.ValueOrEmpty());
                }
            }
            else
            {
                fLayoutImageView1.Visibility = ViewStates.Gone;
                appBarLayout.SetExpanded(false, true);
                collapsingToolbarLayout.TitleEnabled = false;
                // Post is null on this branch, so the null-conditional chain stops early and null
                // is passed as the title.
                activity.SetSupportActionBarTitle(ViewModel.Post?.Title.ValueOrEmpty());
            }

            // The badge is only loaded for a non-null Post. It is circle-cropped, with the
            // placeholder drawable shown if the load fails.
            if (ViewModel.Post != null)
            {
                Glide.With(this)
                    .Load(ViewModel.Post.AccountProfilePicture)
                    .Apply(new RequestOptions().CircleCrop().Error(Resource.Drawable.ic_profile_picture_place_holder_24)
                    ).Into(ivBadge);
            }
        }

        /// <summary>
        /// Hides the activity toolbar and makes the fragment's transparent toolbar the support
        /// action bar, with the up arrow and custom view display enabled. The expanded title is
        /// made transparent so the title only shows once the header collapses.
        /// </summary>
        private void SetupCollapsingToolbarLayout(View view)
        {
            CollapsingToolbarLayout collapsingToolbarLayout =
                view.FindViewById<CollapsingToolbarLayout>(Resource.Id.f_usc_admin_detail_collapsing_toolbar);

            RootActivity activity = (RootActivity)Activity;

            var toolbar = _view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.f_usc_admin_detail_toolbar);
            toolbar.SetBackgroundColor(Android.Graphics.Color.Transparent);
            activity.HideToolbar();

            activity.SetSupportActionBar(toolbar);
            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            activity.SupportActionBar.SetDisplayShowCustomEnabled(true);

            collapsingToolbarLayout.SetExpandedTitleColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Android.Resource.Color.Transparent)));
        }

        public override void OnViewModelSet()
        {
            // Attached before the base call. The handler is removed again in OnDestroy.
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;

            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            // Removes the subscription made in OnViewModelSet, so the view model does not keep
            // calling into a destroyed fragment.
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;
            base.OnDestroy();
        }

        private void ViewModelPropertyChangedImpl(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Reacts to Post changes only. It sets the toolbar title and runs LoadImages again
            // against the stored root.
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.Post))
            {
                AndroidX.AppCompat.Widget.Toolbar tlToolbar = _view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.f_usc_admin_detail_toolbar);
                tlToolbar.Title = ViewModel.Post.Title;

                LoadImages();
            }
        }

        public override void OnDestroyView()
        {
            // Brings back the activity toolbar that SetupCollapsingToolbarLayout hid.
            base.OnDestroyView();
            ((RootActivity)Activity).ShowToolbar();
        }

        /// <summary>
        /// Runs from OnViewCreated after the toolbar setup. It sets the toolbar title, gives the
        /// scroll area the theme's post background colour, and styles the link button, texts and
        /// buttons.
        /// </summary>
        public void InitLayout()
        {
            AndroidX.AppCompat.Widget.Toolbar toolbar = View.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.f_usc_admin_detail_toolbar);

            // Gets null when there is no Post, because of the null-conditional access.
            toolbar.Title = ViewModel.Post?.Title;

            // Model layout
            var layout = View.FindViewById<NestedScrollView>(Resource.Id.f_usc_admin_layout_model);

            layout.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());

            // textViews
            var fab = _view.FindViewById<FloatingActionButton>(Resource.Id.f_usc_admin_detail_open_link);
            ThemeHelper.FormatFab(fab);

            var tvPostTitle = this.View.FindViewById<TextView>(Resource.Id.f_usc_admin_detail_publisher_name_tv);
            // The publisher name text is drawn in bold on top of the usual theme text formatting.
            ThemeHelper.FormatViewText(tvPostTitle, TypefaceStyle.Bold);

            var tvModifiedDate = this.View.FindViewById<TextView>(Resource.Id.f_usc_admin_detail_publisher_date_modified_tv);
            // Uses the helper's date and time text style instead of plain text formatting.
            ThemeHelper.FormatViewTextDateTime(tvModifiedDate);

            var tvCreatedDate = this.View.FindViewById<TextView>(Resource.Id.f_usc_admin_detail_publisher_date_modified_tv);
            ThemeHelper.FormatViewTextDateTime(tvCreatedDate);

            var tvPostPublisher = this.View.FindViewById<TextView>(Resource.Id.f_usc_admin_detail_publisher);
            ThemeHelper.FormatViewText(tvPostPublisher);

            var tvPostCommentBtn = this.View.FindViewById<TextView>(Resource.Id.f_usc_admin_detail_comments_tv);
            ThemeHelper.FormatViewButton(tvPostCommentBtn);

            // Delete btn
            var tvDeleteGroupBtn = this.View.FindViewById<TextView>(Resource.Id.f_usc_admin_detail_delete_group_tv);
            // The delete button gets the normal button formatting, with a red colour string passed
            // to the helper.
            ThemeHelper.FormatViewButton(tvDeleteGroupBtn, "#ff0000");
        }
    }
}
