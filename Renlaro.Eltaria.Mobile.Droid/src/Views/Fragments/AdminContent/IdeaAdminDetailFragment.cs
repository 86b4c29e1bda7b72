/*
 * Shows the admin detail screen for an idea post: a collapsing header with a backdrop image, a
 * round profile badge, a description, and comment and delete buttons. OnCreateView inflates the
 * layout through the base class, keeps the root in _view, then sets the toolbar title and loads
 * the images. OnViewCreated then swaps the activity's toolbar for this fragment's own toolbar and
 * applies theme styling. The fragment listens to the view model's PropertyChanged from
 * OnViewModelSet until OnDestroy, so a later Post change redraws the title and images.
 * OnDestroyView shows the activity toolbar again.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Google.Android.Material.AppBar;
using Google.Android.Material.FloatingActionButton;
using MvvmCross;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Eltaria.Mobile.Common.Logging;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Helpers;
using Eltaria.Mobile.Core.ViewModels.AdminDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using System.ComponentModel;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.EventArguments;
using Eltaria.Mobile.Core.Services.Popup;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.DataObject.Media;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminContent
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.nav_host_fragment, true,
        Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut, popBackStackImmediateFlag: MvxPopBackStack.Inclusive)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.admincontent.IdeaAdminDetailFragment")]
    public class IdeaAdminDetailFragment : OldFragmentBase<IdeaAdminDetailViewModel>
    {
        /// <summary>
        /// Root view from base.OnCreateView. LoadImages, SetupCollapsingToolbarLayout, InitLayout
        /// and the Post change handler all read it, so OnCreateView must run before them.
        /// </summary>
        private View _view;

        protected override int FragmentId => Resource.Layout.fragment_idea_admin_detail;

        protected override int SelectedMenuEntryId => Resource.Id.navItemCommentsAdmin;

        /// <summary>
        /// Builds an action bar setup with every entry hidden and passes it to the host. The cast
        /// throws if the host activity is not a RootActivity.
        /// </summary>
        public void ConfigureOptionsMenu()
        {
            EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder().HideAll().Build();
            ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // With no Post yet, the title and images are skipped. The Post change handler fills
            // them in once the view model raises the change.
            if (ViewModel.Post == null)
            {
                return _view;
            }

            LoadImages(_view);

            AndroidX.AppCompat.Widget.Toolbar tlToolbar = _view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.f_idea_admin_detail_toolbar);
            tlToolbar.Title = ViewModel.Post.Title;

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

        private void LoadImages(View view)
        {
            ImageView fLayoutImageView1 = view.FindViewById<ImageView>(Resource.Id.f_idea_admin_detail_backdrop);

            ImageView ivBadge = view.FindViewById<ImageView>(Resource.Id.f_idea_admin_detail_badge);

            RootActivity activity = (RootActivity)Activity;

            CollapsingToolbarLayout collapsingToolbarLayout = view.FindViewById<CollapsingToolbarLayout>(Resource.Id.f_idea_admin_detail_collapsing_toolbar);

            AppBarLayout appBarLayout =
                view.FindViewById<AppBarLayout>(Resource.Id.f_idea_admin_detail_app_bar);

            FloatingActionButton fbFab = view.FindViewById<FloatingActionButton>(Resource.Id.f_idea_admin_detail_open_link);

            // settings for fab color
            if (ViewModel.PostHasLink)
            {
                fbFab.SetColorFilter(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            }

            // With no usable medium square image URL, the header collapses. The backdrop is
            // hidden, the app bar is collapsed with animation, the collapsing title is turned off,
            // and the title goes on the activity's support action bar instead.
            if (!ViewModel.Post.GetImageUrl(MediaSize.MediumSquare).IsNotNullOrWhiteSpace())
            {
                fLayoutImageView1.Visibility = ViewStates.Gone;
                appBarLayout.SetExpanded(false, true);
                collapsingToolbarLayout.TitleEnabled = false;
                activity.SetSupportActionBarTitle(ViewModel.Post.Title);
            }
            else
            {
                Glide.With(this)
                    .Load(ViewModel.Post.GetImageUrl(MediaSize.MediumSquare))
                    .Into(fLayoutImageView1);
            }

            // The badge is loaded whether or not there is a backdrop. It is circle-cropped, and
            // the placeholder drawable is shown if the load fails.
            Glide.With(this)
                 .Load(ViewModel.Post.AccountProfilePicture)
                 .Apply(new RequestOptions().CircleCrop().Error(Resource.Drawable.ic_profile_picture_place_holder_24)
                 ).Into(ivBadge);
        }

        /// <summary>
        /// Hides the activity's own toolbar and makes this fragment's transparent toolbar the
        /// support action bar, with the up arrow. The expanded title colour is set to transparent
        /// so the title only shows once the header collapses. The toolbar is looked up through
        /// _view, not the view parameter.
        /// </summary>
        private void SetupCollapsingToolbarLayout(View view)
        {
            CollapsingToolbarLayout collapsingToolbarLayout = view.FindViewById<CollapsingToolbarLayout>(Resource.Id.f_idea_admin_detail_collapsing_toolbar);
            var toolbar = _view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.f_idea_admin_detail_toolbar);
            toolbar.SetBackgroundColor(Android.Graphics.Color.Transparent);
            RootActivity activity = (RootActivity)Activity;
            activity.HideToolbar();

            activity.SetSupportActionBar(toolbar);
            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            activity.SupportActionBar.SetDisplayShowCustomEnabled(true);

            collapsingToolbarLayout.SetExpandedTitleColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Android.Resource.Color.Transparent)));
        }

        public override void OnViewModelSet()
        {
            // Subscribes before the base call. This pairs with the removal in OnDestroy, so the
            // handler is attached once for each view model set.
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;

            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            // Detaches the handler so the view model no longer calls back into this fragment after
            // it is destroyed.
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;
            base.OnDestroy();
        }

        private void ViewModelPropertyChangedImpl(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only Post changes are handled. The title is set on the fragment's toolbar, and
            // LoadImages runs again against the stored root view.
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.Post))
            {
                AndroidX.AppCompat.Widget.Toolbar tlToolbar = _view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.f_idea_admin_detail_toolbar);
                tlToolbar.Title = ViewModel.Post.Title;

                LoadImages(_view);
            }
        }

        public override void OnDestroyView()
        {
            // Undoes the HideToolbar call in SetupCollapsingToolbarLayout so the next screen gets
            // the activity toolbar back.
            base.OnDestroyView();
            ((RootActivity)Activity).ShowToolbar();
        }

        /// <summary>
        /// Applies theme styling to the link button, the description and publisher texts, and the
        /// comment and delete buttons. It runs after SetupCollapsingToolbarLayout in OnViewCreated.
        /// </summary>
        public void InitLayout()
        {
            // Set styles
            var fab = _view.FindViewById<FloatingActionButton>(Resource.Id.f_idea_admin_detail_open_link);

            ThemeHelper.FormatFab(fab);

            // Set text colors
            var tvPostDescription = this.View.FindViewById<TextView>(Resource.Id.f_idea_admin_detail_description_tv);
            ThemeHelper.FormatViewText(tvPostDescription);

            var tvPostTitle = this.View.FindViewById<TextView>(Resource.Id.f_idea_admin_detail_publisher_name_tv);
            ThemeHelper.FormatViewText(tvPostTitle);

            var tvPostCommentBtn = this.View.FindViewById<TextView>(Resource.Id.f_idea_admin_detail_comments_tv);
            ThemeHelper.FormatViewButton(tvPostCommentBtn);

            // Delete btn
            var tvDeletePostBtn = this.View.FindViewById<TextView>(Resource.Id.f_idea_admin_detail_delete_post_tv);
            ThemeHelper.FormatViewButton(tvDeletePostBtn);

            // Set bg color for delete btn
            var goDeleteBtnBackground = new GradientDrawable();
            // The corner radius value is in pixels, so it is not scaled for screen density.
            goDeleteBtnBackground.SetCornerRadius(30);
            // The ARGB string is red with alpha 0xBF out of 0xFF, roughly 75% opaque.
            goDeleteBtnBackground.SetColor(global::Renlaro.Eltaria.Mobile.Droid.Extensions.ColorConverterExtension.ToAndroidColor("#BFFF0000"));
            // Assigned after FormatViewButton, so this rounded red drawable is the background the
            // delete button ends up with.
            tvDeletePostBtn.Background = goDeleteBtnBackground;
        }
    }
}
