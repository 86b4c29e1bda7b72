/*
 * Builds the challenge rules screen: it inflates a bound layout, styles the heading text views,
 * and gives each of three recycler lists (groups, goals, restrictions) its own
 * StaticBindableRecyclerAdapter. Each adapter receives a dictionary keyed by an item layout
 * resource. Each entry's StaticBindingSet holds actions for views found by id in that layout, such
 * as applying a typeface and text size or tinting an icon with the theme's button color. The
 * restriction entry sets up a further adapter for its inner list, and that list reuses the group
 * builder alongside campaign, sn and channel builders. InitLayout reads the inflated view, so it
 * runs from OnViewCreated once the view exists.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Challenges;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Challenges
{
    /// <summary>
    /// Register gives this class the Java type name Android uses for it, so anything that creates
    /// the fragment by class name must use this exact string.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.fragments.challenges.ChallengeDetailRulesFragment")]
    public class ChallengeDetailRulesFragment : MvxFragment<ChallengeRulesViewModel>
    {
        /// <summary>
        /// Runs the base MvvmCross setup, then returns the layout inflated through BindingInflate
        /// so its bindings attach to this fragment's BindingContext and ChallengeRulesViewModel.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.fragment_challenge_detail_rules, null);        
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // InitLayout reads this.View and would throw on a missing view, so setup stops here
            // when no view was created.
            if (view == null)
            {
                return;
            }

            this.InitLayout();
        }

        /// <summary>
        /// Headings are set first (titles bold, subtitle normal, all at 15), then the three lists
        /// are wired. Each Get method builds a new dictionary, so no two adapters share one.
        /// </summary>
        private void InitLayout()
        {
            this.View.FindViewById<TextView>(Resource.Id.rulesTitleTv).FormatViewText(TypefaceStyle.Bold, 15);
            this.View.FindViewById<TextView>(Resource.Id.rulesSubtitleTv).FormatViewText(TypefaceStyle.Normal, 15);

            this.View.FindViewById<TextView>(Resource.Id.pointsTitleTv).FormatViewText(TypefaceStyle.Bold, 15);
            this.View.FindViewById<TextView>(Resource.Id.frequencyTitleTv).FormatViewText(TypefaceStyle.Bold, 15);
            this.View.FindViewById<TextView>(Resource.Id.restrictionTitleTv).FormatViewText(TypefaceStyle.Bold, 15);

            var groupListView = this.View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.groupListView);
            // The 'as' cast yields null instead of throwing if BindingContext is not an
            // IMvxAndroidBindingContext; the same cast is repeated for every adapter in this
            // class.
            groupListView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, this.GetGroupStaticBindingSet());

            var goalListView = this.View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.goalListView);
            goalListView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, this.GetGoalStaticBindingSet());

            var restrictionView = this.View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.restrictionListView);
            restrictionView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, this.GetRestrictionStaticBindingSet());
        }

        /// <summary>
        /// The group list has a single item layout, item_group_restriction, built by the same
        /// method the inner restriction list also uses.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetGroupStaticBindingSet()
        {
            var staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
            this.AddGroupRestrictionStaticBindingSet(staticBindingSetDictionary);
            return staticBindingSetDictionary;
        }

        /// <summary>
        /// Five goal item layouts, each with one text view set to Normal at 15. Dictionary.Add
        /// throws ArgumentException on a repeated key, so each builder called here must add a
        /// distinct layout id.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetGoalStaticBindingSet()
        {
            var staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
            this.AddGoalPointsStaticBindingSet(staticBindingSetDictionary);
            this.AddGoalInvitationsStaticBindingSet(staticBindingSetDictionary);
            this.AddGoalLikesStaticBindingSet(staticBindingSetDictionary);
            this.AddGoalUgcLikeStaticBindingSet(staticBindingSetDictionary);
            this.AddGoalCreateContentStaticBindingSet(staticBindingSetDictionary);
            return staticBindingSetDictionary;
        }

        private IDictionary<int, StaticBindingSet> GetRestrictionStaticBindingSet()
        {
            var staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
            this.AddRestrictionStaticBindingSet(staticBindingSetDictionary);
            return staticBindingSetDictionary;
        }

        /// <summary>
        /// Describes the outer restriction row: its value text is styled, and its nested
        /// typeListView is given its own adapter.
        /// </summary>
        private void AddRestrictionStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var bindingSet = new StaticBindingSet();

            bindingSet.Bind<TextView>(Resource.Id.restrictionValueTv).Do(
                v =>
                {
                    v.FormatViewText(TypefaceStyle.Normal, 15);
                });

            bindingSet.Bind<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.typeListView).Do(
                v =>
                {
                    // This runs every time the Do action runs, so each nested list gets a new
                    // adapter and a newly built dictionary rather than sharing one instance.
                    v.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, this.GetRestrictionsListStaticBindingSet());
                });

            staticBindingSetDictionary.Add(Resource.Layout.item_restriction, bindingSet);
        }

        /// <summary>
        /// Item layouts for a restriction's inner list: campaign, sn, group and channel. Campaign,
        /// sn and channel text uses size 13, while the reused group builder keeps size 15, so group
        /// rows here match the top-level group list.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetRestrictionsListStaticBindingSet()
        {
            var staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
            this.AddCampaignRestrictionStaticBindingSet(staticBindingSetDictionary);
            this.AddSnRestrictionStaticBindingSet(staticBindingSetDictionary);
            this.AddGroupRestrictionStaticBindingSet(staticBindingSetDictionary);
            this.AddChannelRestrictionStaticBindingSet(staticBindingSetDictionary);
            return staticBindingSetDictionary;
        }

        private void AddCampaignRestrictionStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var bindingSet = new StaticBindingSet();

            bindingSet.Bind<TextView>(Resource.Id.campaignNameTv).Do(
                    v =>
                    {
                        v.FormatViewText(TypefaceStyle.Normal, 13);
                    });

            staticBindingSetDictionary.Add(Resource.Layout.item_campaign_restriction, bindingSet);
        }

        private void AddSnRestrictionStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var bindingSet = new StaticBindingSet();

            bindingSet.Bind<TextView>(Resource.Id.snValueTv).Do(
                    v =>
                    {
                        v.FormatViewText(TypefaceStyle.Normal, 13);
                    });

            staticBindingSetDictionary.Add(Resource.Layout.item_sn_restriction, bindingSet);
        }

        private void AddChannelRestrictionStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var bindingSet = new StaticBindingSet();

            bindingSet.Bind<ImageView>(Resource.Id.channelNameImageView).Do(
                   imageView =>
                   {
                       // With a solid color, SrcIn repaints the icon's opaque pixels in the
                       // theme's button color and keeps its transparent areas.
                       // ThemeService.Instance is read each time the action runs, not when the set
                       // is built.
                       imageView.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                   });

            bindingSet.Bind<TextView>(Resource.Id.channelNameTv).Do(
                    v =>
                    {
                        v.FormatViewText(TypefaceStyle.Normal, 13);
                    });

            staticBindingSetDictionary.Add(Resource.Layout.item_channel_restriction, bindingSet);
        }

        private void AddGroupRestrictionStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var bindingSet = new StaticBindingSet();

            bindingSet.Bind<ImageView>(Resource.Id.groupNameImageView).Do(
                 imageView =>
                 {
                     // Same tint as the channel icon, so group icons in both the top-level list
                     // and the nested restriction list follow the theme button color.
                     imageView.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                 });

            bindingSet.Bind<TextView>(Resource.Id.groupNameTv).Do(
                    v =>
                    {
                        v.FormatViewText(TypefaceStyle.Normal, 15);
                    });

            staticBindingSetDictionary.Add(Resource.Layout.item_group_restriction, bindingSet);
        }

        /// <summary>
        /// Each goal builder below has the same shape: one text view at Normal 15, registered under
        /// its own item layout id.
        /// </summary>
        private void AddGoalPointsStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var bindingSet = new StaticBindingSet();

            bindingSet.Bind<TextView>(Resource.Id.goalPointsTv).Do(
                v =>
                {
                    v.FormatViewText(TypefaceStyle.Normal, 15);
                });

            staticBindingSetDictionary.Add(Resource.Layout.item_goal_points, bindingSet);
        }

        private void AddGoalInvitationsStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var bindingSet = new StaticBindingSet();

            bindingSet.Bind<TextView>(Resource.Id.goalInvitationsTv).Do(
                v =>
                {
                    v.FormatViewText(TypefaceStyle.Normal, 15);
                });

            staticBindingSetDictionary.Add(Resource.Layout.item_goal_invitations, bindingSet);
        }

        private void AddGoalLikesStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var bindingSet = new StaticBindingSet();

            bindingSet.Bind<TextView>(Resource.Id.goalLikesTv).Do(
                v =>
                {
                    v.FormatViewText(TypefaceStyle.Normal, 15);
                });

            staticBindingSetDictionary.Add(Resource.Layout.item_goal_likes, bindingSet);
        }

        private void AddGoalUgcLikeStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var bindingSet = new StaticBindingSet();

            bindingSet.Bind<TextView>(Resource.Id.goalUgcLikeTv).Do(
                v =>
                {
                    v.FormatViewText(TypefaceStyle.Normal, 15);
                });

            staticBindingSetDictionary.Add(Resource.Layout.item_goal_ugc_like, bindingSet);
        }

        private void AddGoalCreateContentStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var bindingSet = new StaticBindingSet();

            bindingSet.Bind<TextView>(Resource.Id.goalCreateContentTv).Do(
                v =>
                {
                    v.FormatViewText(TypefaceStyle.Normal, 15);
                });

            staticBindingSetDictionary.Add(Resource.Layout.item_goal_create_content, bindingSet);
        }
    }
}
