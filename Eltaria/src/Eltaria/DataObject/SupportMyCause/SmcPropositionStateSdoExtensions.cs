/*
 * Rules keyed on proposition state: which states can take votes, be accepted, win or show only on
 * the winner page, and which states the front lists for a given project state. Accept and win
 * checks test membership in two fixed static lists.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.SupportMyCause
{
    public static class SmcPropositionStateSdoExtensions
    {
        private readonly static List<SmcPropositionStateSdo> _canAcceptStates = 
            new List<SmcPropositionStateSdo>() { SmcPropositionStateSdo.submitted, SmcPropositionStateSdo.accepted, SmcPropositionStateSdo.refused, SmcPropositionStateSdo.maybe };

        private readonly static List<SmcPropositionStateSdo> _canWinStates =
            new List<SmcPropositionStateSdo>() { SmcPropositionStateSdo.accepted, SmcPropositionStateSdo.won };

        public static bool IsDisplayedOnlyWithWinnerPage(this SmcPropositionStateSdo state)
        {
            return state == SmcPropositionStateSdo.won;
        }

        /// <summary>
        /// Only accepted propositions can take votes; SmcPropositionSdo.SetCanVote combines this
        /// with the project state.
        /// </summary>
        public static bool CanVote(this SmcPropositionStateSdo state)
        {
            return state == SmcPropositionStateSdo.accepted;
        }

        /// <summary>
        /// Not an extension method. Projects ended by IsEnded show won then accepted, a project in
        /// vote shows accepted only, and any other state gets accepted then won; each call returns
        /// a new list.
        /// </summary>
        public static List<SmcPropositionStateSdo> GetFrontStates(SmcProjectStateSdo projectState)
        {
            if (projectState.IsEnded())
                return new List<SmcPropositionStateSdo> { SmcPropositionStateSdo.won, SmcPropositionStateSdo.accepted };
            return projectState == SmcProjectStateSdo.vote ? new List<SmcPropositionStateSdo> { SmcPropositionStateSdo.accepted } : new List<SmcPropositionStateSdo> { SmcPropositionStateSdo.accepted, SmcPropositionStateSdo.won };
        }

        public static bool CanAccept(this SmcPropositionStateSdo state)
        {
            return _canAcceptStates.Contains(state);
        }

        public static bool CanWin(this SmcPropositionStateSdo state)
        { 
            return _canWinStates.Contains(state);
        }


    }
}
