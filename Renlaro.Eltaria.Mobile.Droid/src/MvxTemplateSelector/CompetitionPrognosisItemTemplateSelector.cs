/*
 * Picks the row layout for a match prognosis from the match state, testing not started,
 * changeable, in progress and ended in that order. After the not-started case, each state splits
 * winner prognoses from score prognoses. The chosen layout id is also the view type, which
 * GetItemLayoutId hands back unchanged.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.DataObject.Prognostic;
using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector
{
    public class CompetitionPrognosisItemTemplateSelector : MvxTemplateSelector<MatchPrognosisViewModel>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(MatchPrognosisViewModel item)
        {
            // The order of the tests decides which flag wins: an item both not started and
            // changeable gets the not-started layout, so reordering them changes the rows shown.
            if (item.MatchHasNotStarted)
            {
                return Resource.Layout.item_competition_prognosis_match_has_not_started;
            }
            if (item.CanChangePrognosis)
            {
                // Every prognosis type other than Winner falls to the score layout, here and in
                // the two states below.
                if (item.PrognosisType == MatchPrognosisTypeSdo.Winner)
                {
                    return Resource.Layout.item_competition_prognosis_can_change_winner;
                }

                return Resource.Layout.item_competition_prognosis_can_change_score;
            }
            if (item.IsMatchInProgress)
            {
                if (item.PrognosisType == MatchPrognosisTypeSdo.Winner)
                {
                    return Resource.Layout.item_competition_prognosis_is_in_progress_winner;
                }

                return Resource.Layout.item_competition_prognosis_is_in_progress_score;
            }
            if (item.MatchEnded)
            {
                if (item.PrognosisType == MatchPrognosisTypeSdo.Winner)
                {
                    return Resource.Layout.item_competition_prognosis_match_ended_winner;
                }

                return Resource.Layout.item_competition_prognosis_match_ended_score;
            }

            // An item with none of the four flags set gets the spinner layout.
            return Resource.Layout.item_spinner;
        }
    }
}
