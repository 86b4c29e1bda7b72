/*
 * Shows a user's profile screen inside the root activity's content frame. It applies theme colors
 * to its views and picks one of two layouts from ViewModel.CanEditProfile: an editable one, or a
 * read-only one with a collapsible details panel. After the view is created, InitLayout styles the
 * fixed views and then InitContentList fills the activity feed RecyclerView, using an adapter
 * built from a dictionary of styling actions keyed by item layout. The same rebuild runs again
 * each time the view model reports a change to UserFeedItems. Scrolling the outer NestedScrollView
 * near its bottom loads the next page, and on the editable profile a more button opens a bottom
 * sheet of navigation entries.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile.Adapter;
using Google.Android.Material.BottomSheet;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Menus;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RecyclerViewHelper = Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile
{
    /// <summary>
    /// Places the fragment in content_frame under the RootViewModel host and adds it to the back
    /// stack. OnBackPressed relies on this, because it reads the name of the previous back-stack
    /// entry.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, Resource.Animation.fragment_open_enter, Resource.Animation.fragment_close_enter, Resource.Animation.fragment_open_exit, Resource.Animation.fragment_close_exit)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.newuserprofile.NewUserProfileFragment")]
    public class NewUserProfileFragment : FragmentBase<NewUserProfileViewModel>
    {
        /// <summary>
        /// Root view returned from the base OnCreateView. InitContentList reads the fragment's View
        /// property instead of this field.
        /// </summary>
        private Android.Views.View _view;
        /// <summary>
        /// Feed list, looked up again on each InitContentList pass, so it is only set once the feed
        /// has had items while a view existed.
        /// </summary>
        private MvxRecyclerView _newsfeed;
        /// <summary>
        /// Details panel toggled by the show_detail link; it is only assigned in the read-only
        /// branch of InitLayout, so it stays null on an editable profile.
        /// </summary>
        private LinearLayout UserDetailsLayout;
        protected override int FragmentId => Resource.Layout.fragment_user_profile; 
        protected override int SelectedMenuEntryId => Resource.Id.profileLayout;
        /// <summary>
        /// Created on the first tap of the more button and then reused for every later tap, so its
        /// layout, texts and click handlers are set up only once per fragment instance.
        /// </summary>
        private BottomSheetDialog _bottomSheetDialog;
        /// <summary>
        /// Outer scroll container, assigned in InitLayout before InitContentList first runs;
        /// InitContentList relies on it when it attaches the scroll handler.
        /// </summary>
        private NestedScrollView ScrollViewGlobal;

        /// <summary>
        /// Subscribes to the view model's change notifications before the base setup runs, so
        /// changes raised during that setup already reach ViewModel_PropertyChanged.
        /// </summary>
        public override void OnViewModelSet()
        {
            ((MvxNotifyPropertyChanged)ViewModel).PropertyChanged += ViewModel_PropertyChanged;
            base.OnViewModelSet();
        }

        /// <summary>
        /// Reacts to only two properties and ignores every other name.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new or replaced feed list rebuilds the RecyclerView adapter. InitContentList skips
            // the rebuild while there is no view or while the list is null or empty.
            if(e.PropertyName == nameof(ViewModel.UserFeedItems))
            {
                InitContentList();
            }
            // A new profile picture only triggers a redraw of the whole view. The null-conditional
            // call skips this when the fragment has no view yet or has already lost it.
            if(e.PropertyName == nameof(ViewModel.CurrentProfilePicture))
            {
                View?.Invalidate();
            }
        }

        /// <summary>
        /// Keeps the inflated view in _view and reports the screen view to AppLogger before
        /// returning it.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            return _view;
        }

        /// <summary>
        /// Styling happens here rather than in OnCreateView, so the base class has finished its own
        /// view setup before InitLayout looks up child views.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            InitLayout(view);
        }

        #region override
        /// <summary>
        /// Returns false after it delegates to the base handler and true after it handles
        /// navigation itself. With no attached activity it does nothing and returns false.
        /// </summary>
        public override bool OnBackPressed()
        {
            if (Activity == null)
                return false;

            // Only the editable profile takes the custom route; a read-only profile always goes
            // through the base handler.
            if (ViewModel.CanEditProfile)
            {
                try
                {
                    // Reads the entry just below the top of the stack (count - 2). With three
                    // entries, for example, it reads index 1.
                    int count = ((RootActivity)Activity).SupportFragmentManager.BackStackEntryCount;
                    string previousFragment = ((RootActivity)Activity).SupportFragmentManager.GetBackStackEntryAt(count - 2).Name;

                    // If the profile was opened from the members hub, newsfeed or notifications
                    // screen, the base handler returns there. The match is a substring test on the
                    // back-stack entry name.
                    if (previousFragment.Contains("MembersHubFragment") || previousFragment.Contains("NewsfeedFragment") || previousFragment.Contains("NotificationFragment"))
                    {
                        base.OnBackPressed();
                        return false;
                    }
                    else
                    {
                        ((RootActivity)Activity).FirstLevelNavigationBackPressed();
                        // For any other origin the fragment returns to the first navigation level
                        // and publishes a message asking for the side navigation menu to be shown.
                        EltariaMvxMessenger.Instance.Publish(new ToggleSideNavigationMenu(this, true));
                        return true;
                    }
                }
                catch (Exception e)
                {
                    // If the back-stack lookup throws, the error is logged and the code falls back
                    // to the same first-level navigation. With fewer than two entries, for
                    // example, the index is negative and this path runs.
                    AppLogger.Instance.TrackException(e);
                    ((RootActivity)Activity).FirstLevelNavigationBackPressed();
                    EltariaMvxMessenger.Instance.Publish(new ToggleSideNavigationMenu(this, true));
                    return true;
                }
            }
            else
            {
                base.OnBackPressed();
                return false;
            }
        }

        /// <summary>
        /// An empty title leaves the action bar with no text on this screen.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(string.Empty);
        }

        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBackArrow();
        }

        /// <summary>
        /// Only the send-kudos action is handled here; other menu items, or a missing view model,
        /// return false.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (ViewModel == null)
                return false;

            switch (item.ItemId)
            {
                case Resource.Id.actionSendKudo:
                    ViewModel.SendKudosCommand.Execute();
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Looks up and themes each fixed view of the profile layout, then calls InitContentList.
        /// That last call must stay after ScrollViewGlobal is assigned, because InitContentList
        /// attaches a handler to it.
        /// </summary>
        private void InitLayout(View view)
        {
            ScrollViewGlobal = view.FindViewById<NestedScrollView>(Resource.Id.scrollViewGlobal);
            ScrollViewGlobal.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            view.FindViewById<View>(Resource.Id.background).SetBackgroundColor(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor());
            view.FindViewById<TextView>(Resource.Id.userEditLabel).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            view.FindViewById<TextView>(Resource.Id.userEditSublabel).SetTextColor(ThemeService.Instance.ViewsForegroundColorLight.ToAndroidColor());

            // The editable profile gets the edit link and the more button. The read-only profile
            // instead gets the institution link and image and the expandable details panel.
            if (ViewModel.CanEditProfile)
            {
                ThemeHelper.FormatTransparentButton(view.FindViewById<Button>(Resource.Id.userEditLink), ThemeService.Instance.ButtonsColor.ToAndroidColor(), ThemeService.Instance.ButtonsColor.ToAndroidColor());
                ImageButton more = view.FindViewById<ImageButton>(Resource.Id.userEditMoreButton);
                ThemeHelper.FormatImageButton(more, ThemeService.Instance.ButtonsColor, ThemeService.Instance.ButtonsTextColor);
                // Removing the handler before adding it keeps exactly one subscription if
                // InitLayout runs again for the same button.
                more.Click -= OnMoreButtonClick;
                more.Click += OnMoreButtonClick;
            }
            else
            {
                ThemeHelper.FormatTransparentButton(view.FindViewById<Button>(Resource.Id.showInstituionDetailLink), ThemeService.Instance.ButtonsColor.ToAndroidColor(), ThemeService.Instance.ButtonsColor.ToAndroidColor());
                ThemeHelper.FormatImageButton(view.FindViewById<ImageButton>(Resource.Id.instituionImage), null, null);
                // The panel gets a rounded background in the views color from
                // GetDrawableWithRadiusRoundViews.
                UserDetailsLayout = view.FindViewById<LinearLayout>(Resource.Id.userDetails);
                UserDetailsLayout.Background = GetDrawableWithRadiusRoundViews(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                ThemeHelper.FormatViewLink(view.FindViewById<TextView>(Resource.Id.show_detail));
                // Each tap on show_detail flips the panel between Gone and Visible. Any state
                // other than Gone, such as Invisible, counts as shown and becomes Gone.
                view.FindViewById<TextView>(Resource.Id.show_detail).Click += (sender, e) => {
                    if (UserDetailsLayout.Visibility == ViewStates.Gone)
                    {
                        UserDetailsLayout.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        UserDetailsLayout.Visibility = ViewStates.Gone;
                    }
                };
            }

            view.FindViewById<TextView>(Resource.Id.statisticsTitle).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            view.FindViewById<TextView>(Resource.Id.statistics).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            view.FindViewById<TextView>(Resource.Id.skillsTitle).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            view.FindViewById<TextView>(Resource.Id.skills).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            view.FindViewById<TextView>(Resource.Id.studiesTitle).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            view.FindViewById<TextView>(Resource.Id.studies).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            view.FindViewById<ImageView>(Resource.Id.badges).SetColorFilter(ThemeService.Instance.ForestThreesColor.ToAndroidColor());
            view.FindViewById<TextView>(Resource.Id.locationTitle).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            view.FindViewById<TextView>(Resource.Id.userLocation).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            view.FindViewById<TextView>(Resource.Id.contactTitle).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            view.FindViewById<TextView>(Resource.Id.userContact).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            view.FindViewById<TextView>(Resource.Id.expertiseTitle).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            view.FindViewById<TextView>(Resource.Id.expertise).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            // The overlay behind the progress bar takes the views background color.
            view.FindViewById<RelativeLayout>(Resource.Id.progressBarBackground).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            // Alpha 200 out of 255 leaves the overlay partly see-through, at about 78 percent
            // opacity.
            view.FindViewById<RelativeLayout>(Resource.Id.progressBarBackground).Background.SetAlpha(200);


            InitContentList();
        }

        private void InitContentList()
        {
            if (View != null && ViewModel.UserFeedItems != null && ViewModel.UserFeedItems.Count > 0)
            {
                // Uses View rather than the captured _view. This runs from both InitLayout and the
                // property changed handler, and is skipped while the fragment has no view.
                _newsfeed = View.FindViewById<MvxRecyclerView>(Resource.Id.newsfeed);
                // On this path the list count is above zero, so SetNewsfeedVisibility makes the
                // list visible.
                SetNewsfeedVisibility();

                // The check stops each rebuild from adding another 10-unit spacing decoration,
                // which would make the gaps between items keep growing.
                if (_newsfeed.ItemDecorationCount == 0)
                    _newsfeed.AddItemDecoration(new RecyclerViewHelper.VerticalSpaceItemDecoration(10));
                // A new vertical layout manager and a new adapter are created on every rebuild.
                // The adapter receives a fresh styling dictionary from GetStaticBindingSet.
                _newsfeed.SetLayoutManager(new LinearLayoutManager(Context));

                _newsfeed.Adapter = new UserFeedBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());

                // The remove-then-add pattern keeps a single scroll subscription even though
                // InitContentList runs many times.
                ScrollViewGlobal.ScrollChange -= ScrollViewGlobal_ScrollChange;
                ScrollViewGlobal.ScrollChange += ScrollViewGlobal_ScrollChange;
            }
        }

        /// <summary>
        /// Loads the next feed page once the scroll position is within 850 pixels of the bottom of
        /// the last child. This is async void, so an exception from the command is not returned to
        /// the event source.
        /// </summary>
        private async void ScrollViewGlobal_ScrollChange(object sender, EventArgs e)
        {
            var view = sender as NestedScrollView;

            // Example: with content 3000 px tall in a 1200 px viewport, the threshold is 3000 -
            // 1200 - 850 = 950. Every scroll change with ScrollY of at least 950 executes
            // LoadNextCommand.
            if (view.GetChildAt(view.ChildCount - 1).Height - view.Height - 850 <= view.ScrollY)
            {
                await ViewModel.LoadNextCommand.ExecuteAsync();
            }
        }

        /// <summary>
        /// Hides the feed list when the item list is empty and shows it otherwise. It leaves the
        /// visibility as it is when the list is null.
        /// </summary>
        private void SetNewsfeedVisibility()
        {
            if (ViewModel.UserFeedItems != null)
                _newsfeed.Visibility = ViewModel.UserFeedItems.Count == 0 ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// The first call builds the bottom sheet, sets its texts, fonts and colors and wires its
        /// three entries; later calls only show the existing dialog.
        /// </summary>
        private void OnMoreButtonClick(object sender, EventArgs e)
        {
            if (_bottomSheetDialog == null)
            {
                _bottomSheetDialog = new BottomSheetDialog(Context, Resource.Style.NoToolbarDialog);
                _bottomSheetDialog.SetContentView(Resource.Layout.fragment_user_profile_bottom_sheet);
                // Turning dragging off keeps the user from dragging the sheet around, so it is
                // closed through its entries or the normal dialog cancel.
                _bottomSheetDialog.Behavior.Draggable = false;

                // design_bottom_sheet is the Material container that wraps the content, so it and
                // the content's own root are both given the views background color.
                _bottomSheetDialog.FindViewById<FrameLayout>(Resource.Id.design_bottom_sheet).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                _bottomSheetDialog.FindViewById<RelativeLayout>(Resource.Id.mainLayout).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

                var networkLabel = _bottomSheetDialog.FindViewById<TextView>(Resource.Id.network);
                networkLabel.Text = User.TxtConnectNtwsTitle;
                ThemeHelper.FormatViewText(networkLabel, TypefaceStyle.Bold, ViewsConstants.FontSize_S);
                var networkSublabel = _bottomSheetDialog.FindViewById<TextView>(Resource.Id.networkDetail);
                networkSublabel.Text = User.TxtConnectNtwsDesc;
                ThemeHelper.FormatViewText(networkSublabel, TypefaceStyle.Normal, ViewsConstants.FontSize_S);
                // The title and its description are both tap targets for the same action, which
                // gives each entry two clickable lines.
                networkLabel.Click -= NetworkMenuClicked;
                networkLabel.Click += NetworkMenuClicked;
                networkSublabel.Click -= NetworkMenuClicked;
                networkSublabel.Click += NetworkMenuClicked;

                // The privacy entry follows the same title-and-description pattern as the network
                // entry.
                var confidentialityLabel = _bottomSheetDialog.FindViewById<TextView>(Resource.Id.socialConfidentiality);
                confidentialityLabel.Text = User.TxtManageConfidentialityTitle;
                ThemeHelper.FormatViewText(confidentialityLabel, TypefaceStyle.Bold, ViewsConstants.FontSize_S);
                var confidentialitySublabel = _bottomSheetDialog.FindViewById<TextView>(Resource.Id.socialConfidentialityDetail);
                confidentialitySublabel.Text = User.TxtManageConfidentialityDesc;
                ThemeHelper.FormatViewText(confidentialitySublabel, TypefaceStyle.Normal, ViewsConstants.FontSize_S);
                confidentialityLabel.Click -= ConfidentialityMenuClicked;
                confidentialityLabel.Click += ConfidentialityMenuClicked;
                confidentialitySublabel.Click -= ConfidentialityMenuClicked;
                confidentialitySublabel.Click += ConfidentialityMenuClicked;

                // The activity entry takes its texts from MySocialActivity, while the other two
                // take theirs from User.
                var mySocialActivityLabel = _bottomSheetDialog.FindViewById<TextView>(Resource.Id.socialActivity);
                mySocialActivityLabel.Text = MySocialActivity.TxtMyActivityTitle;
                ThemeHelper.FormatViewText(mySocialActivityLabel, TypefaceStyle.Bold, ViewsConstants.FontSize_S);
                var mySocialActivitySublabel = _bottomSheetDialog.FindViewById<TextView>(Resource.Id.socialActivityDetail);
                mySocialActivitySublabel.Text = MySocialActivity.TxtMyActivityDescription;
                ThemeHelper.FormatViewText(mySocialActivitySublabel, TypefaceStyle.Normal, ViewsConstants.FontSize_S);
                mySocialActivityLabel.Click -= SocialActivityMenuClicked;
                mySocialActivityLabel.Click += SocialActivityMenuClicked;
                mySocialActivitySublabel.Click -= SocialActivityMenuClicked;
                mySocialActivitySublabel.Click += SocialActivityMenuClicked;
            }

            _bottomSheetDialog.Show();
        }

        /// <summary>
        /// Each menu handler runs its navigation command first and then cancels the sheet. The
        /// sheet object is kept, so the next tap on the more button shows it again.
        /// </summary>
        private void ConfidentialityMenuClicked(object sender, EventArgs e)
        {
            ViewModel.NavigateToUserEditAdvancedCommand.Execute();
            _bottomSheetDialog?.Cancel();
        }

        private void NetworkMenuClicked(object sender, EventArgs e)
        {
            ViewModel.NavigateToUserEditSocialCommand.Execute();
            _bottomSheetDialog?.Cancel();
        }

        private void SocialActivityMenuClicked(object sender, EventArgs e)
        {
            ViewModel.NavigateToUserSocialActivityCommand.Execute();
            _bottomSheetDialog?.Cancel();
        }

        /// <summary>
        /// Builds a filled rectangle with rounded corners in the given color for the details panel
        /// background.
        /// </summary>
        private Drawable GetDrawableWithRadiusRoundViews(Android.Graphics.Color color)
        {
            GradientDrawable gd = new GradientDrawable();

            // The eight values are x and y radius pairs for the top-left, top-right, bottom-right
            // and bottom-left corners, so every corner is rounded by 45 px on both axes.
            gd.SetCornerRadii(new float[] { 45f, 45f, 45f, 45f, 45f, 45f, 45f, 45f });
            gd.SetColor(color);

            return gd;
        }

        /// <summary>
        /// Builds a new dictionary that maps each feed item layout resource to the styling actions
        /// for that layout, and hands it to UserFeedBindableRecyclerAdapter. Dictionary.Add throws
        /// on a duplicate key, so each layout id may be registered only once.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            Dictionary<int, StaticBindingSet> staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();

            AddIdeaStaticBindingSet(staticBindingSetDictionary);
            AddPollStaticBindingSet(staticBindingSetDictionary);
            AddCommentStaticBindingSet(staticBindingSetDictionary);
            AddKudosStaticBindingSet(staticBindingSetDictionary);
            AddUscNoImageStaticBindingSet(staticBindingSetDictionary);

            return staticBindingSetDictionary;
        }

        #region User Feed Item Static BindingSet

        /// <summary>
        /// Registers styling for items that use the no-image layout: a themed card background, an
        /// extra-small date, an 18-point bold name and a lighter-colored description.
        /// </summary>
        private void AddUscNoImageStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet uscNoImageStaticBindingSet = new StaticBindingSet();

            uscNoImageStaticBindingSet
                .Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.cardNoImage)
                .Do(view =>
                {
                    view.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                });

            uscNoImageStaticBindingSet
                .Bind<TextView>(Resource.Id.txtInfoNoImageDate)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, ViewsConstants.FontSize_XS);
                });

            uscNoImageStaticBindingSet
                .Bind<TextView>(Resource.Id.nonImageItemName)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 18f);
                });

            uscNoImageStaticBindingSet
                .Bind<TextView>(Resource.Id.nonImageItemDescription)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, ViewsConstants.FontSize_S);
                    // The color is set after FormatViewText, so this lighter color replaces
                    // whatever color that helper applied.
                    textView.SetTextColor(ThemeService.Instance.ViewsForegroundColorLight.ToAndroidColor());
                });

            staticBindingSetDictionary.Add(Resource.Layout.comp_usc_no_image_layout, uscNoImageStaticBindingSet);
        }

        /// <summary>
        /// Registers styling for idea items: a themed card, an extra-small date and a 16-point bold
        /// title.
        /// </summary>
        private void AddIdeaStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet ideaStaticBindingSet = new StaticBindingSet();

            ideaStaticBindingSet
                .Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.ideaCSideCard)
                .Do(view =>
                {
                    view.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                });

            ideaStaticBindingSet
                .Bind<TextView>(Resource.Id.ideaSideDate)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, ViewsConstants.FontSize_XS);
                });

            ideaStaticBindingSet
                .Bind<TextView>(Resource.Id.ideaTitle)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 16f);
                });

            staticBindingSetDictionary.Add(Resource.Layout.item_user_feed_ideasbox, ideaStaticBindingSet);
        }

        /// <summary>
        /// Registers styling for poll items, which differ from idea items only in the view ids and
        /// an 18-point title.
        /// </summary>
        private void AddPollStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet pollStaticBindingSet = new StaticBindingSet();

            pollStaticBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.pollCSideCard)
                .Do(view =>
                {
                    view.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                });

            pollStaticBindingSet
                .Bind<TextView>(Resource.Id.pollSideDate)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, ViewsConstants.FontSize_XS);
                });

            pollStaticBindingSet
                .Bind<TextView>(Resource.Id.pollTitle)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 18f);
                });

            staticBindingSetDictionary.Add(Resource.Layout.item_user_feed_pollbox, pollStaticBindingSet);
        }

        /// <summary>
        /// Registers styling for comment items, which use five styled views; the comment text
        /// itself is formatted by the date-time text helper.
        /// </summary>
        private void AddCommentStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet commentStaticBindingSet = new StaticBindingSet();

            commentStaticBindingSet
                .Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.commentCSideCard)
                .Do(view =>
                {
                    view.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                });

            commentStaticBindingSet
                .Bind<TextView>(Resource.Id.commentSideDate)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, ViewsConstants.FontSize_XS);
                });

            commentStaticBindingSet
                .Bind<TextView>(Resource.Id.commentSideTextComment)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewTextDateTime(textView);
                });

            commentStaticBindingSet
                .Bind<TextView>(Resource.Id.commentSideHowCommented)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, ViewsConstants.FontSize_S);
                    // The author line is recolored with the newsfeed comment color after the
                    // general text formatting has been applied.
                    textView.SetTextColor(ThemeService.Instance.NewsfeedCommentColor.ToAndroidColor());
                });

            commentStaticBindingSet
                .Bind<TextView>(Resource.Id.commentSideIdeaTitle)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Italic, ViewsConstants.FontSize_XS);
                });

            staticBindingSetDictionary.Add(Resource.Layout.item_user_feed_commentsbox, commentStaticBindingSet);
        }

        /// <summary>
        /// Registers styling for kudos items: a themed card, an extra-small date, a small bold
        /// comment and an italic extra-small type label.
        /// </summary>
        private void AddKudosStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet kudosStaticBindingSet = new StaticBindingSet();

            kudosStaticBindingSet
                .Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.kudosCSideCard)
                .Do(view =>
                {
                    view.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                });

            kudosStaticBindingSet
                .Bind<TextView>(Resource.Id.kudosSideDate)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, ViewsConstants.FontSize_XS);
                });

            kudosStaticBindingSet
                .Bind<TextView>(Resource.Id.kudosSideComment)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, ViewsConstants.FontSize_S);
                });

            kudosStaticBindingSet
                .Bind<TextView>(Resource.Id.kudosSideType)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Italic, ViewsConstants.FontSize_XS);
                });

            staticBindingSetDictionary.Add(Resource.Layout.item_user_feed_kudosbox, kudosStaticBindingSet);
        }
        #endregion
        #endregion
    }
}
