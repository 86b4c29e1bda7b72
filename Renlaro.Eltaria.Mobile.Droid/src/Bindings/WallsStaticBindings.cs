/*
 * Builds the styling rules for wall post item layouts. Each Add method creates a StaticBindingSet,
 * registers actions against view ids in one item layout, and stores the set in the caller's
 * dictionary under that layout's resource id. GetStaticBindingSet runs every Add method against
 * one shared dictionary and returns that same instance. Most actions paint backgrounds, card
 * colors and text styles from ThemeService.Instance, and since the values are read inside the
 * lambdas, colors are taken when an action runs, not when it is registered. The quick poll and
 * worker share sets go one level deeper: their actions install a new recycler adapter, built from
 * the binding context and a second dictionary keyed by a nested row layout.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.ExpandableItemsAdapter;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing is cached between calls; each call to
    /// GetStaticBindingSet builds new binding sets.
    /// </summary>
    public class WallsStaticBindings
    {
        /// <summary>
        /// Fills the supplied dictionary in place and returns the same object typed as IDictionary.
        /// Each Add method calls Dictionary.Add with its own layout id. Calling this twice on one
        /// dictionary, or on one that already holds any of these layout keys, throws
        /// ArgumentException at the first clash, and the sets added before it stay in the
        /// dictionary. ctx is only passed on to the quick poll and worker share builders, where
        /// lambdas capture it for later adapter creation.
        /// </summary>
        public static IDictionary<int, StaticBindingSet> GetStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary, IMvxAndroidBindingContext ctx)
        {
            // Lookups are by layout id, so the order of these calls matters only for which sets
            // are already stored if one Add throws.
            AddPostDefaultStaticBindingSet(staticBindingSetDictionary);
            AddPostAdminStaticBindingSet(staticBindingSetDictionary);
            AddPostUscStaticBindingSet(staticBindingSetDictionary);
            AddPostQuizzStaticBindingSet(staticBindingSetDictionary);
            // Only this call and the worker share call take ctx, because only their sets create
            // recycler adapters.
            AddPostQuickPollStaticBindingSet(staticBindingSetDictionary, ctx);
            AddPostPollStaticBindingSet(staticBindingSetDictionary);
            AddPostCtaUscStaticBindingSet(staticBindingSetDictionary);
            AddPostCtaEventStaticBindingSet(staticBindingSetDictionary);
            AddIdeaStaticBindingSet(staticBindingSetDictionary);
            AddLiveStaticBindingSet(staticBindingSetDictionary);
            AddMatchOverStaticBindingSet(staticBindingSetDictionary);
            AddMatchStaticBindingSet(staticBindingSetDictionary);
            AddPostUscBookmarkBindingSet(staticBindingSetDictionary);
            AddPostPollSmcStaticBindingSet(staticBindingSetDictionary);
            AddWorkerShareBindingSet(staticBindingSetDictionary, ctx);

            return staticBindingSetDictionary;
        }

        #region AdminStaticBindingSet

        /// <summary>
        /// Styles the admin template: wall and card backgrounds, the header band and its title, and
        /// three text styles. Ids such as ProfileImageView and PostHeaderRelativeLayout also appear
        /// in other sets; they do not collide because each set is a separate object stored under
        /// its own layout key.
        /// </summary>
        private static void AddPostAdminStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var postAdminStaticBindingSet = new StaticBindingSet();
            // The lambda reads ThemeService.Instance each time the action runs, so a theme change
            // takes effect on the next run without rebuilding the set.
            postAdminStaticBindingSet.Bind<RelativeLayout>(Resource.Id.AdminWallRelativeLayout)
                .Do(view => view.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor()));

            // Load is given a fixed drawable name, not a view-model path, so every item of this
            // layout shows the same image here.
            postAdminStaticBindingSet.BindImageView(Resource.Id.ProfileImageView)
                .Load("CertifiedAccount");

            // CardView.SetCardBackgroundColor takes an int, hence the cast of the Android color to
            // its packed ARGB integer; View.SetBackgroundColor above accepts the Color value
            // directly.
            postAdminStaticBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.AdminAnnouncementCardView)
                .Do(view => view.SetCardBackgroundColor((int)ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));

            postAdminStaticBindingSet.Bind<View>(Resource.Id.PostHeaderRelativeLayout)
                .Do(view => view.SetBackgroundColor(ThemeService.Instance.PostHeaderBackgroundColor.ToAndroidColor()));

            // The header title is bold 17 and takes the header foreground color, so it pairs with
            // the header background set just above.
            postAdminStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.PostHeaderUsernameTextView)
                .Do(view =>
                {
                    view.FormatViewText(TypefaceStyle.Bold, 17);
                    view.SetTextColor(ThemeService.Instance.PostHeaderForegroundColor.ToAndroidColor());
                });

            // The date line uses the shared date-time text format instead of an explicit weight
            // and size.
            postAdminStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.PostDataTextView)
                .Do(view => view.FormatViewTextDateTime());
                

            postAdminStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.PostContentTitleTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Normal, 15));

            // Keyed by the admin item layout id; the dictionary allows a single set per layout.
            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_admin, postAdminStaticBindingSet);
        }

        #endregion

        #region DefaultStaticBindingSet

        /// <summary>
        /// The default template carries two groups of text ids, a plain post group and a company
        /// group, each following the bold-15 name, date-time line and normal-15 content pattern.
        /// </summary>
        private static void AddPostDefaultStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var postDefaultStaticBindingSet = new StaticBindingSet();
            postDefaultStaticBindingSet.Bind<RelativeLayout>(Resource.Id.DefaultWallRelativeLayout)
                .Do(view => view.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor()));

            postDefaultStaticBindingSet.BindImageView(Resource.Id.ProfileImageView)
                .Load("CertifiedAccount");

            postDefaultStaticBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.DefaultAnnouncementCardView)
                .Do(view => view.SetCardBackgroundColor((int)ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));

            postDefaultStaticBindingSet.Bind<View>(Resource.Id.PostHeaderRelativeLayout)
                .Do(view => view.SetBackgroundColor(ThemeService.Instance.PostHeaderBackgroundColor.ToAndroidColor()));

            postDefaultStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.PostHeaderUsernameTextView)
                .Do(view =>
                {
                    view.FormatViewText(TypefaceStyle.Bold, 17);
                    view.SetTextColor(ThemeService.Instance.PostHeaderForegroundColor.ToAndroidColor());
                });

            postDefaultStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.DefaultPostCompanyUsernameTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Bold, 15));

            postDefaultStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.DefaultPostDataTextView)
                .Do(view => view.FormatViewTextDateTime());

            postDefaultStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.DefaultPostContentContentTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Normal, 15));

            postDefaultStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.DefaultPostCompanyUsernameTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Bold, 15));

            postDefaultStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.DefaultPostCompanyDataTextView)
                .Do(view => view.FormatViewTextDateTime());

            postDefaultStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.DefaultPostCompanyContentTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Normal, 15));

            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_default, postDefaultStaticBindingSet);
        }
        #endregion

        #region PostPollStaticBindingSet

        /// <summary>
        /// Only the card color is set here; this set has no action for a wall container, unlike
        /// most other templates.
        /// </summary>
        private static void AddPostPollStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var postPollStaticBindingSet = new StaticBindingSet();
            postPollStaticBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.PostPollCardView)
                .Do(view => view.SetCardBackgroundColor((int)ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));

            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_poll, postPollStaticBindingSet);
        }
        #endregion

        #region PostPollSmcStaticBindingSet

        /// <summary>
        /// This poll variant has its own container and card ids, so it needs separate registrations
        /// under its own layout key.
        /// </summary>
        private static void AddPostPollSmcStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var postPollSmcStaticBindingSet = new StaticBindingSet();
            postPollSmcStaticBindingSet.Bind<RelativeLayout>(Resource.Id.PollCbSmcContainerWallRelativeLayout)
                .Do(view => view.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor()));

            postPollSmcStaticBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.PostPollSmcCardView)
                .Do(view => view.SetCardBackgroundColor((int)ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));

            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_poll_smc, postPollSmcStaticBindingSet);
        }
        #endregion

        #region PostUscStaticBindingSet

        /// <summary>
        /// Despite its local variable name, this set is stored under the usc template key and
        /// targets the Usc-prefixed ids, while its header ids match the admin and default sets.
        /// </summary>
        private static void AddPostUscStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var postDefaultStaticBindingSet = new StaticBindingSet();
            postDefaultStaticBindingSet.Bind<RelativeLayout>(Resource.Id.UscWallRelativeLayout)
                .Do(view => view.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor()));

            postDefaultStaticBindingSet.BindImageView(Resource.Id.ProfileImageView)
                .Load("CertifiedAccount");

            postDefaultStaticBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.UscAnnouncementCardView)
                .Do(view => view.SetCardBackgroundColor((int)ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));

            postDefaultStaticBindingSet.Bind<View>(Resource.Id.PostHeaderRelativeLayout)
                .Do(view =>
                {
                    view.SetBackgroundColor(ThemeService.Instance.PostHeaderBackgroundColor.ToAndroidColor());
                });

            postDefaultStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.PostHeaderUsernameTextView)
                .Do(view =>
                {
                    view.FormatViewText(TypefaceStyle.Bold, 17);
                    view.SetTextColor(ThemeService.Instance.PostHeaderForegroundColor.ToAndroidColor());
                });

            postDefaultStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.UscCompanyUsernameTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Bold, 15));

            postDefaultStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.PostCompanyDataTextView)
                .Do(view => view.FormatViewTextDateTime());

            postDefaultStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.UscPostContentTitleTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Normal, 15));

            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_usc, postDefaultStaticBindingSet);
        }
        #endregion

        #region PostQuizzStaticBindingSet

        /// <summary>
        /// Registers an empty set, so the quiz layout still has an entry in the dictionary; a
        /// lookup finds the key but no actions.
        /// </summary>
        private static void AddPostQuizzStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var postQuizzStaticBindingSet = new StaticBindingSet();

            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_quiz, postQuizzStaticBindingSet);
        }
        #endregion

        #region PostQuickPollStaticBindingSet

        /// <summary>
        /// Besides colors and text, this set installs three nested adapters on the result recycler
        /// views. ctx is captured by those lambdas, so it must still be usable whenever the actions
        /// run, not only while this method executes.
        /// </summary>
        private static void AddPostQuickPollStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary, IMvxAndroidBindingContext ctx)
        {
            var postQuickPollStaticBindingSet = new StaticBindingSet();
            postQuickPollStaticBindingSet.Bind<RelativeLayout>(Resource.Id.QuickPollWallRelativeLayout)
                .Do(view => view.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor()));

            postQuickPollStaticBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.QuickPollCardView)
                .Do(view => view.SetCardBackgroundColor((int)ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));

            // global:: forces lookup from the root namespace, because inside
            // Renlaro.Eltaria.Mobile.Droid.Bindings a bare Eltaria would resolve to
            // Renlaro.Eltaria first.
            postQuickPollStaticBindingSet.BindTextView(Resource.Id.QuickPollVoteButton)
                .Text(global::Eltaria.Mobile.EmbeddedResources.FlashPoll.TxtVoteButton);

            // The vote button id is registered twice: once through BindTextView for its caption
            // and once as a Button for its background, which is found by drawable name through
            // ToDrawableResourceId.
            postQuickPollStaticBindingSet.Bind<Android.Widget.Button>(Resource.Id.QuickPollVoteButton)
                .Do(view =>
                {
                    view.SetBackgroundResource("rounded_corners".ToDrawableResourceId());
                });

            // The result container takes the post background color, the same value the card above
            // uses.
            postQuickPollStaticBindingSet.Bind<LinearLayout>(Resource.Id.QuickPollResultContainer)
                .Do(view => view.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));

            // The answer and percentage captions in the result area are both bold 15.
            postQuickPollStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.QuickPollResultAnswerTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Bold, 15));

            postQuickPollStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.QuickPollResultPercentageTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Bold, 15));

            postQuickPollStaticBindingSet.Bind<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.QuickPollResultRadiosRecyclerView)
                .Do(view =>
                {
                    // Each run of this action builds a new adapter and a new dictionary from
                    // GetQpRadioBindingSet; that dictionary maps the radio-button row layout to
                    // its styling set and is passed to the adapter with ctx.
                    view.Adapter = new StaticBindableRecyclerAdapter(ctx, GetQpRadioBindingSet());
                });

            postQuickPollStaticBindingSet.Bind<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.QuickPollResultCbRecyclerView)
                .Do(view =>
                {
                    // Checkbox results have their own row layout and set, built the same way as
                    // the radio rows above.
                    view.Adapter = new StaticBindableRecyclerAdapter(ctx, GetQpCbBindingSet());
                });

            postQuickPollStaticBindingSet.Bind<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.QuickPollResultAnswersRecyclerView)
                .Do(view =>
                {
                    // Answer rows get their own adapter and dictionary, built on each run in the
                    // same way.
                    view.Adapter = new StaticBindableRecyclerAdapter(ctx, GetQpAnswersBindingSet());
                });

            // The answer text view already has a style action above; this second registration
            // gives it a fixed caption from the flash poll strings.
            postQuickPollStaticBindingSet.BindTextView(Resource.Id.QuickPollResultAnswerTextView)
                .Text(global::Eltaria.Mobile.EmbeddedResources.FlashPoll.TxtInfoQuickPollFinished);
            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_quickpoll, postQuickPollStaticBindingSet);
        }
        #endregion

        #region PostCtaEventStaticBindingSet

        /// <summary>
        /// Event call-to-action template: the title uses FormatViewTitle at 17 instead of an
        /// explicit typeface, and the message is normal 15.
        /// </summary>
        private static void AddPostCtaEventStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var postCtaEventStaticBindingSet = new StaticBindingSet();
            postCtaEventStaticBindingSet.Bind<RelativeLayout>(Resource.Id.CtaWallRelativeLayout)
                .Do(view => view.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor()));

            postCtaEventStaticBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.CtaCardView)
                .Do(view => view.SetCardBackgroundColor((int)ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));

            postCtaEventStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.CtaTitleTextView)
                .Do(view => view.FormatViewTitle(17));

            postCtaEventStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.CtaMessageTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Normal, 15));

            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_cta_event, postCtaEventStaticBindingSet);
        }
        #endregion

        #region PostCtaUscStaticBindingSet

        private static void AddPostCtaUscStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var postCtaUscStaticBindingSet = new StaticBindingSet();
            // The image is the only fixed content in this set; the two color actions follow the
            // same pattern as the other templates.
            postCtaUscStaticBindingSet.BindImageView(Resource.Id.CtaImageView)
                .Load("cta_usc_button");

            postCtaUscStaticBindingSet.Bind<RelativeLayout>(Resource.Id.CtaUscWallRelativeLayout)
                .Do(view => view.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor()));

            postCtaUscStaticBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.CtaUscCardView)
                .Do(view => view.SetCardBackgroundColor((int)ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));

            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_cta_usc, postCtaUscStaticBindingSet);
        }
        #endregion

        #region PostIdeaStaticBindingSet

        /// <summary>
        /// Idea template: both quote marks are fixed drawables loaded by name, and the card holds a
        /// bold name, normal content and a date line.
        /// </summary>
        private static void AddIdeaStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var postIdeaStaticBindingSet = new StaticBindingSet();
            postIdeaStaticBindingSet.Bind<RelativeLayout>(Resource.Id.IdeaWallRelativeLayout)
                .Do(view => view.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor()));

            postIdeaStaticBindingSet.BindImageView(Resource.Id.PostIdeaImageViewOpeningQuote)
                .Load("yellow_opening_quote");

            postIdeaStaticBindingSet.BindImageView(Resource.Id.PostIdeaImageViewClosingQuote)
                .Load("yellow_closing_quote");

            postIdeaStaticBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.IdeaCardView)
                .Do(view => view.SetCardBackgroundColor((int)ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));

            postIdeaStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.IdeaUsernameTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Bold, 15));

            postIdeaStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.PostIdeaIdeaContent)
                .Do(view => view.FormatViewText(TypefaceStyle.Normal, 15));

            postIdeaStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.IdeaDataTextView)
                .Do(view => view.FormatViewTextDateTime());

            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_idea, postIdeaStaticBindingSet);
        }
        #endregion

        #region PostLiveStaticBindingSet

        private static void AddLiveStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var postLiveStaticBindingSet = new StaticBindingSet();

            // Android.Widget.ImageView is written in full because, inside this namespace, a bare
            // ImageView would resolve to the sibling namespace Bindings.ImageView imported above.
            postLiveStaticBindingSet.Bind<Android.Widget.ImageView>(Resource.Id.PostLiveImageView)
                .Do(imageView =>
                {
                    // ToXmlResourceId turns the name into a resource id, which is passed straight
                    // to SetBackgroundResource; an ImageView draws its image over its background.
                    imageView.SetBackgroundResource("live_icon_red_circle".ToXmlResourceId());

                    // A LocalImageViewTargetBinding is created here only to push one value into
                    // this image view; nothing connects it to a view-model source, so the icon
                    // stays the same for every item.
                    new LocalImageViewTargetBinding(imageView).SetValue("live_24dp");
                });

            postLiveStaticBindingSet.Bind<RelativeLayout>(Resource.Id.PostLiveWallRelativeLayout)
                .Do(view => view.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor()));

            postLiveStaticBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.PostLiveCardView)
                .Do(view => view.SetCardBackgroundColor((int)ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));

            postLiveStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.PostLiveUserNameTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Bold, 17));

            postLiveStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.PostLiveDataTextView)
                .Do(view => view.FormatViewTextDateTime());

            postLiveStaticBindingSet.Bind<Android.Widget.TextView>(Resource.Id.PostLivePostOwnerTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Normal, 15));

            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_live, postLiveStaticBindingSet);
        }
        #endregion

        #region MatchOverStaticBindingSet

        /// <summary>
        /// Both trophy images in the finished-match template load the same drawable name.
        /// </summary>
        private static void AddMatchOverStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var competitionMatchOverStaticBindingset = new StaticBindingSet();

            competitionMatchOverStaticBindingset.BindImageView(Resource.Id.CompetitionMatchOverTopImageView)
                .Load("worldcup_winner_40dp");

            competitionMatchOverStaticBindingset.BindImageView(Resource.Id.CompetitionMatchOverBottomImageView)
                .Load("worldcup_winner_40dp");

            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_match_over, competitionMatchOverStaticBindingset);
        }

        #endregion

        #region PostMatchStaticBindingSet

        /// <summary>
        /// Despite its local name, this set is stored under the match template key, not the
        /// match-over one. All five actions assign fixed captions from CompetitionStrings, and no
        /// colors are set.
        /// </summary>
        private static void AddMatchStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var competitionMatchOverStaticBindingset = new StaticBindingSet();

            competitionMatchOverStaticBindingset.BindTextView(Resource.Id.CompetitionMatchChooseResultTextView)
                .Text(CompetitionStrings.TxtChoosePrognosisLabel);

            // The draw label is used twice in this set: here and on the already-voted draw button
            // below.
            competitionMatchOverStaticBindingset.BindTextView(Resource.Id.CompetitionMatchButtonDrawButton)
                .Text(CompetitionStrings.TxtDrawLabel);

            competitionMatchOverStaticBindingset.BindTextView(Resource.Id.CompetitionMatchVoteTrendsTextView)
                .Text(CompetitionStrings.TxtTrendsLabel);

            competitionMatchOverStaticBindingset.BindTextView(Resource.Id.CompetitionMatchAlreadyVotedButtonDrawButton)
                .Text(CompetitionStrings.TxtDrawLabel);

            competitionMatchOverStaticBindingset.BindTextView(Resource.Id.CompetitionMatchEditVoteButton)
                .Text(CompetitionStrings.TxtEditVoteButtonLabel);

            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_match, competitionMatchOverStaticBindingset);
        }
        #endregion

        #region PostUscBookmarkBindingSet

        /// <summary>
        /// The bookmark template repeats the usc pattern with UscBookmark-prefixed ids, plus the
        /// shared header ids.
        /// </summary>
        private static void AddPostUscBookmarkBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var postUscBookmarkBindingSet = new StaticBindingSet();
            postUscBookmarkBindingSet.Bind<RelativeLayout>(Resource.Id.UscBookmarkWallRelativeLayout)
                .Do(view => view.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor()));

            postUscBookmarkBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.UscBookmarkAnnouncementCardView)
                .Do(view => view.SetCardBackgroundColor((int)ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));

            postUscBookmarkBindingSet.Bind<View>(Resource.Id.PostHeaderRelativeLayout)
                .Do(view => view.SetBackgroundColor(ThemeService.Instance.PostHeaderBackgroundColor.ToAndroidColor()));

            postUscBookmarkBindingSet.Bind<Android.Widget.TextView>(Resource.Id.PostHeaderUsernameTextView)
                .Do(view =>
                {
                    view.FormatViewText(TypefaceStyle.Bold, 17);
                    view.SetTextColor(ThemeService.Instance.PostHeaderForegroundColor.ToAndroidColor());
                });

            postUscBookmarkBindingSet.Bind<Android.Widget.TextView>(Resource.Id.UscBookmarkCompanyUsernameTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Bold, 15));

            postUscBookmarkBindingSet.Bind<Android.Widget.TextView>(Resource.Id.UscBookmarkPostDataTextView)
                .Do(view => view.FormatViewTextDateTime());

            postUscBookmarkBindingSet.Bind<Android.Widget.TextView>(Resource.Id.UscBookmarkPostContentTitleTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Normal, 15));

            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_uscbookmark, postUscBookmarkBindingSet);
        }
        #endregion

        #region PostWorkerShareBindingSet

        /// <summary>
        /// Worker share template: the division list gets an ExpandableListAdapter fed with the
        /// nested row set, and its background is set to the post color after the adapter is
        /// assigned.
        /// </summary>
        private static void AddWorkerShareBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary, IMvxAndroidBindingContext ctx)
        {
            var wallWorkerShareStaticBindingSet = new StaticBindingSet();
            wallWorkerShareStaticBindingSet.Bind<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.PostWorkerShareDivisionRecyclerView)
                .Do(view =>
                {
                    // As with the quick poll lists, ctx is captured and a new dictionary is built
                    // each time this action runs.
                    view.Adapter = new ExpandableListAdapter(ctx, GetWorkerShareBindingSet());
                    view.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
                });
            wallWorkerShareStaticBindingSet.Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.PostWorkerShareDivisionCardView)
                .Do(view => view.SetCardBackgroundColor((int)ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));
            wallWorkerShareStaticBindingSet.Bind<RelativeLayout>(Resource.Id.WorkerShareWallRelativeLayout)
               .Do(view => view.SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor()));

            staticBindingSetDictionary.Add(Resource.Layout.poststemplate_item_workersharing, wallWorkerShareStaticBindingSet);
        }
        #endregion

        #region BindingSets

        /// <summary>
        /// Builds a dictionary for the worker share division rows covering the icon tint, title,
        /// statistic text and progress bar color.
        /// </summary>
        private static IDictionary<int, StaticBindingSet> GetWorkerShareBindingSet()
        {
            var result = new Dictionary<int, StaticBindingSet>();
            
            var workerShareDivisionBindingSet = new StaticBindingSet();
            // SetColorFilter tints the existing icon with the foreground color instead of
            // replacing the drawable.
            workerShareDivisionBindingSet.Bind<Android.Widget.ImageView>(Resource.Id.DivisionViewImageView)
                .Do(view => view.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor()));
            workerShareDivisionBindingSet.Bind<Android.Widget.TextView>(Resource.Id.PostWorkerShareDivisionTextView)
                .Do(view => view.FormatViewTitle(15));
            workerShareDivisionBindingSet.Bind<Android.Widget.TextView>(Resource.Id.CompleteStatisticTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Normal, 12));
            workerShareDivisionBindingSet.Bind<Android.Widget.ProgressBar>(Resource.Id.DivisionProgressBar)
                .Do(view =>
                {
                    // A ColorStateList with a single empty state set matches every view state, so
                    // its one color applies whatever state the bar is in.
                    view.ProgressTintList = new Android.Content.Res.ColorStateList(new[] { new int[] { } }, new int[] { (int)ThemeService.Instance.ViewLightGrayColor.ToAndroidColor() });
                    view.ProgressTintList = new Android.Content.Res.ColorStateList(new[] { new int[] { } }, new int[] { (int)ThemeService.Instance.ProgressBarColor.ToAndroidColor() });
                });
            
            // The dictionary holds only the division row layout, so this is the only nested layout
            // the adapter gets a set for.
            result.Add(Resource.Layout.poststemplate_workersharing_division_item, workerShareDivisionBindingSet);

            return result;
        }


        /// <summary>
        /// Returns a dictionary with one entry keyed by the radio-button row layout;
        /// StaticBindableRecyclerAdapter receives it together with ctx.
        /// </summary>
        private static IDictionary<int, StaticBindingSet> GetQpRadioBindingSet()
        {
            var result = new Dictionary<int, StaticBindingSet>();

            var qpRadioButtonBindingSet = new StaticBindingSet();

            qpRadioButtonBindingSet.Bind<Android.Widget.RadioButton>(Resource.Id.QuickPollResultRadioButton)
                .Do(view => view.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor()));

            result.Add(Resource.Layout.poststemplate_item_quickpoll_result_radiobutton, qpRadioButtonBindingSet);

            return result;
        }

        /// <summary>
        /// Same shape as the radio helper, keyed by the checkbox row layout; the row's text color
        /// comes from the views foreground color.
        /// </summary>
        private static IDictionary<int, StaticBindingSet> GetQpCbBindingSet()
        {
            var result = new Dictionary<int, StaticBindingSet>();

            var qpCbBindingSet = new StaticBindingSet();

            qpCbBindingSet.Bind<Android.Widget.CheckBox>(Resource.Id.QuickPollResultCbTextView)
                .Do(view => view.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor()));

            result.Add(Resource.Layout.poststemplate_item_quickpoll_result_checkbox, qpCbBindingSet);

            return result;
        }

        /// <summary>
        /// Answer rows reuse the QuickPollResultAnswerTextView id that the outer quick poll set
        /// styles as bold, but this set is keyed by the answer row layout and uses normal weight.
        /// </summary>
        private static IDictionary<int, StaticBindingSet> GetQpAnswersBindingSet()
        {
            var result = new Dictionary<int, StaticBindingSet>();

            var qpAnswersBindingSet = new StaticBindingSet();

            qpAnswersBindingSet.Bind<Android.Widget.TextView>(Resource.Id.QuickPollResultAnswerTextView)
                .Do(view => view.FormatViewText(TypefaceStyle.Normal, 15));

            result.Add(Resource.Layout.poststemplate_item_quickpoll_result_answers_textview, qpAnswersBindingSet);

            return result;

        }

        #endregion

    }
}
