/*
 * Maps each challenge goal in a recycler list to a layout resource id, which also serves as its
 * view type. SelectItemViewType picks the id from the goal's type, and GetItemLayoutId hands the
 * same number back when the row is inflated.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.DataObject.Challenges;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector
{
    public class ChallengeGoalTemplateSelector : MvxTemplateSelector<ChallengeGoalSdo>
    {
        /// <summary>
        /// The view type is the layout id.
        /// </summary>
        public override int GetItemLayoutId(int fromViewType)
        {
            // Whatever SelectItemViewType returns is inflated as is, so any new case must return a
            // layout resource id and not some other number.
            return fromViewType;
        }

        protected override int SelectItemViewType(ChallengeGoalSdo goal)
        {
            // An unknown goal type falls back to the spinner layout instead of throwing.
            switch (goal.Type)
            {
                // Each of the five named goal types has its own counted layout; Ugc goals use the
                // counted post layout.
                case ChallengeGoalTypeSdo.Ugc:
                    return Resource.Layout.item_challenge_goal_counted_post;
                case ChallengeGoalTypeSdo.CountedActivity:
                    return Resource.Layout.item_challenge_goal_counted_activity;
                case ChallengeGoalTypeSdo.Invitation:
                    return Resource.Layout.item_challenge_goal_counted_challenge_members;
                case ChallengeGoalTypeSdo.CountedOfflineActivity:
                    return Resource.Layout.item_challenge_goal_counted_activity_offline;
                case ChallengeGoalTypeSdo.CountedOnlineActivity:
                    return Resource.Layout.item_challenge_goal_counted_activity_online;
                default:
                    // Any value outside the five listed, including an undefined enum value, lands
                    // here.
                    return Resource.Layout.item_spinner;
            }
        }
    }
}
