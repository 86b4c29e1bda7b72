/*
 * Shows the newsfeed screen in the root activity's frame layout. The screen holds a recycler list
 * of post cards, an empty-feed label and a swipe-refresh layout. OnViewCreated finds the list,
 * attaches the adapter and applies the initial visibility. Later visibility changes come from the
 * view model's PropertyChanged event, which is subscribed in OnCreate and removed in OnDestroy.
 * Card styling comes from a dictionary of StaticBindingSet objects keyed by layout resource id,
 * built by the Add methods and handed to NewsfeedBindableRecyclerAdapter. Colours are read from
 * ThemeService: the page background on each start, and the card colours inside the Do callbacks.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Enums;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using System.Collections.Generic;
using System.ComponentModel;
using Eltaria.Mobile.Core.Services.Theme;
using RecyclerViewHelper = Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    /// <summary>
    /// MvvmCross shows this fragment in rootFrameLayout of the activity hosting RootViewModel and
    /// adds it to the back stack. The four animations apply, in order, to enter, exit, pop enter
    /// and pop exit.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.rootFrameLayout, true, Resource.Animation.root_slide_in_left, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_in, Resource.Animation.root_slide_out_left)]
    public class NewsfeedFragment : FragmentBase<NewsfeedViewModel>
    {
        /// <summary>
        /// Null until OnViewCreated assigns it, and it stays null when that method returns early on
        /// a null view.
        /// </summary>
        private MvxRecyclerView _newsfeed;

        protected override int FragmentId => Resource.Layout.newsfeed;
        /// <summary>
        /// The menu entry id is resolved from the resource name string through GetMenuEntryViewId
        /// rather than taken from Resource.Id directly.
        /// </summary>
        protected override int SelectedMenuEntryId => nameof(Resource.Id.MenuEntryNewsfeed).GetMenuEntryViewId();
        protected override bool ShouldLockDrawerMenu => false;
        protected override int SwipeRefreshId => Resource.Id.swipe_refresh_layout;

        /// <summary>
        /// Activity is cast to RootActivity here and in the other overrides, so this fragment only
        /// works inside that activity; any other host throws InvalidCastException.
        /// </summary>
        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBurgerMenu();
        }

        /// <summary>
        /// The title is the same localized string that labels the newsfeed menu entry, passed
        /// through ToFirstLetterUpperCase.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryNewsfeed.ToFirstLetterUpperCase());
        }

        public override bool OnBackPressed()
        {
            // Returning false leaves the back press to the default handling when the fragment is
            // detached.
            if (Activity == null) return false;

            ((RootActivity)Activity).FirstLevelNavigationBackPressed();
            // The press is consumed here because the root activity handles back navigation for
            // first-level screens.
            return true;
        }

        /// <summary>
        /// The base call runs first, so the base class has finished its own view setup before the
        /// lookups below.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            AppLogger.Instance.TrackView(this);

            // Returns before any lookup when there is no view, so neither the adapter nor the
            // visibility is set up in that case.
            if (view == null) return;

            // The empty-feed label gets italic text at size 15 through the FormatViewText
            // extension.
            View.FindViewById<TextView>(Resource.Id.lbl_empty_newsfeed).FormatViewText(TypefaceStyle.Italic, 15);
            _newsfeed = View.FindViewById<MvxRecyclerView>(Resource.Id.rv_newsfeed);

            // The adapter picks a StaticBindingSet by the item's layout resource id, so each card
            // layout styles its own views once when bound.
            _newsfeed.Adapter = new NewsfeedBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());

            // Applied once here because the PropertyChanged handler only reacts to later changes
            // of NewsFeedIsEmpty; without this call a feed that starts empty would still show the
            // list.
            SetNewsfeedVisibility();

            // Adds a vertical gap of 10 between list items through the helper decoration.
            _newsfeed.AddItemDecoration(new RecyclerViewHelper.VerticalSpaceItemDecoration(10));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Subscribed in OnCreate and removed in OnDestroy, so the handler can fire while no
            // view exists; SetNewsfeedVisibility then depends on _newsfeed having been set in
            // OnViewCreated.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Set on every start so a theme change made while the fragment was stopped shows when
            // it returns.
            View.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());
        }

        /// <summary>
        /// Only NewsFeedIsEmpty is acted on; the handler ignores changes to every other view model
        /// property.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.NewsFeedIsEmpty))
            {
                SetNewsfeedVisibility();
            }
        }

        /// <summary>
        /// Hides the list when the feed is empty so the empty-feed label placed in the layout can
        /// show instead.
        /// </summary>
        private void SetNewsfeedVisibility()
        {
            // Gone rather than Invisible, so the list takes no layout space while the feed is
            // empty.
            _newsfeed.Visibility = ViewModel.NewsFeedIsEmpty ? ViewStates.Gone : ViewStates.Visible;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Removing the handler stops the view model from holding this fragment and calling
            // into it after it is destroyed.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        #region Bindable Adapter

        /// <summary>
        /// Keys are layout resource ids and must be unique; Dictionary.Add throws on a duplicate,
        /// so each Add method must register a different layout.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            // Call order does not affect lookups, because the adapter finds each set by its layout
            // id and not by position.
            var staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
            AddIdeaStaticBindingSet(staticBindingSetDictionary);
            AddPollStaticBindingSet(staticBindingSetDictionary);
            AddCommentStaticBindingSet(staticBindingSetDictionary);
            AddKudosStaticBindingSet(staticBindingSetDictionary);
            AddUscNoImageStaticBindingSet(staticBindingSetDictionary);
            return staticBindingSetDictionary;
        }

        /// <summary>
        /// Styles the plain post card, item_newsfeed_post, with four bindings: card background,
        /// display name, main post text and secondary post text.
        /// </summary>
        private void AddUscNoImageStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            // Fonts and colours are read from ThemeService while binding rather than from the
            // layout, so cards follow the current theme.
            StaticBindingSet uscNoImageStaticBindingSet =
                new StaticBindingSet();
                    // The card background is set from ViewsBackgroundColor here and in every other
                    // set, so all card types share one background colour.
                    uscNoImageStaticBindingSet.Bind<CardView>(Resource.Id.postCardView)
                    .Do(view => view.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor()));

                    uscNoImageStaticBindingSet.Bind<TextView>(Resource.Id.txtDisplayName)
                    .Do(textView => textView.FormatViewText(TypefaceStyle.Normal, 13));

                    uscNoImageStaticBindingSet.Bind<TextView>(Resource.Id.txtPostText)
                    .Do(textView => textView.FormatViewText(TypefaceStyle.Bold, 18));

                    // txterPostText needs both a font and the light foreground colour, so its
                    // lambda has two statements.
                    uscNoImageStaticBindingSet.Bind<TextView>(Resource.Id.txterPostText)
                    .Do(textView => { textView.FormatViewText(TypefaceStyle.Normal, 15);
                        textView.SetTextColor(ThemeService.Instance.ViewsForegroundColorLight.ToAndroidColor());});

            // The key must match the layout id the adapter sees for plain posts; otherwise those
            // cards get no static styling.
            staticBindingSetDictionary.Add(Resource.Layout.item_newsfeed_post, uscNoImageStaticBindingSet);
        }

        /// <summary>
        /// Idea cards style only three views. The summary is bold at size 16, slightly smaller than
        /// the size-18 post and poll text.
        /// </summary>
        private void AddIdeaStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet ideaStaticBindingSet =
                new StaticBindingSet();
                    // The idea layout uses its own view ids, such as ideaCardView, so each set
                    // binds only ids that exist in its own layout.
                    ideaStaticBindingSet.Bind<CardView>(Resource.Id.ideaCardView)
                    .Do(view => view.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor()));
                    ideaStaticBindingSet.Bind<TextView>(Resource.Id.txtDisplayNameIdea)
                    .Do(textView => textView.FormatViewText(TypefaceStyle.Normal, 13));
                    ideaStaticBindingSet.Bind<TextView>(Resource.Id.txtIdeaSummary)
                    .Do(textView => textView.FormatViewText(TypefaceStyle.Bold, 16));

            staticBindingSetDictionary.Add(Resource.Layout.item_newsfeed_idea_post, ideaStaticBindingSet);
        }

        /// <summary>
        /// Styles poll cards, whose main poll text uses the same bold size 18 as plain post text.
        /// </summary>
        private void AddPollStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet webViewStaticBindingSet =
                new StaticBindingSet();
                    webViewStaticBindingSet.Bind<CardView>(Resource.Id.pollCardView)
                    .Do(view => view.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor()));
                    webViewStaticBindingSet.Bind<TextView>(Resource.Id.txtDisplayNamePoll)
                    .Do(textView => textView.FormatViewText(TypefaceStyle.Normal, 13));
                    webViewStaticBindingSet.Bind<TextView>(Resource.Id.txtPollText)
                    .Do(textView => textView.FormatViewText(TypefaceStyle.Bold, 18));

            // Registered under item_newsfeed_poll_post; the local name webViewStaticBindingSet has
            // no bearing on which layout it serves.
            staticBindingSetDictionary.Add(Resource.Layout.item_newsfeed_poll_post, webViewStaticBindingSet);
        }

        /// <summary>
        /// Comment cards style five views, the most of any set, including a date-time field and a
        /// label.
        /// </summary>
        private void AddCommentStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            // Comment cards use NewsfeedCommentColor for their body text instead of the lighter
            // foreground colour used by plain posts.
            StaticBindingSet uscNoImageStaticBindingSet =
                new StaticBindingSet();
                    uscNoImageStaticBindingSet.Bind<CardView>(Resource.Id.commentCardView)
                    .Do(view => view.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor()));
                    uscNoImageStaticBindingSet.Bind<TextView>(Resource.Id.txtDisplayNameComment)
                    .Do(textView => textView.FormatViewText(TypefaceStyle.Normal, 13));
                    // The date-time view is formatted by FormatViewTextDateTime instead of an
                    // explicit style and size.
                    uscNoImageStaticBindingSet.Bind<TextView>(Resource.Id.txtDateTimecomment)
                    .Do(textView => textView.FormatViewTextDateTime());
                    uscNoImageStaticBindingSet.Bind<TextView>(Resource.Id.txtcommentText)
                    .Do(textView => { textView.FormatViewText(TypefaceStyle.Normal, 15);
                        textView.SetTextColor(ThemeService.Instance.NewsfeedCommentColor.ToAndroidColor());});
                    // The label is italic at size 13, the same treatment as lblKudosForm on kudos
                    // cards.
                    uscNoImageStaticBindingSet.Bind<TextView>(Resource.Id.lblCommentPost)
                    .Do(textView => textView.FormatViewText(TypefaceStyle.Italic, 13));

            // The local name is shared with the plain post method, but the key here is
            // item_newsfeed_comment_post, so the two sets do not collide.
            staticBindingSetDictionary.Add(Resource.Layout.item_newsfeed_comment_post, uscNoImageStaticBindingSet);
        }

        /// <summary>
        /// Kudos cards style the card, the display name, the recipient in bold at size 15 and the
        /// form label in italic.
        /// </summary>
        private void AddKudosStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet kudosStaticBindingSet =
                new StaticBindingSet();
                    kudosStaticBindingSet.Bind<CardView>(Resource.Id.kudosCardView)
                    .Do(view => view.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor()));
                    kudosStaticBindingSet.Bind<TextView>(Resource.Id.txtDisplayNameKudos)
                    .Do(textView => textView.FormatViewText(TypefaceStyle.Normal, 13));
                    kudosStaticBindingSet.Bind<TextView>(Resource.Id.txtKudosRecipient)
                    .Do(textView => textView.FormatViewText(TypefaceStyle.Bold, 15));
                    kudosStaticBindingSet.Bind<TextView>(Resource.Id.lblKudosForm)
                    .Do(textView => textView.FormatViewText(TypefaceStyle.Italic, 13));

            // Last of the five keys added by GetStaticBindingSet; a sixth card layout needs its
            // own Add method with a new key.
            staticBindingSetDictionary.Add(Resource.Layout.item_newsfeed_kudos_post, kudosStaticBindingSet);
        }

        #endregion Bindable Adapter
    }
}
