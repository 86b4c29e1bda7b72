using System;

namespace Eltaria.Mobile.Core.ViewModels.Root.Menus
{
    /// <summary>
    /// The Challenges entry of the menu, which also tells the state of the current or next
    /// challenge and, when there is just one, opens it directly.
    /// </summary>
    public class ChallengeMenuEntryViewModel : MenuEntryViewModel
    {
        private bool _shouldDisplayChallengeState;
        private string _challengeStateLabel;

        public bool ShouldDisplayChallengeState
        {
            get => _shouldDisplayChallengeState;
            set => SetProperty(ref _shouldDisplayChallengeState, value);
        }

        public string ChallengeStateLabel
        {
            get => _challengeStateLabel;
            set => SetProperty(ref _challengeStateLabel, value);
        }

        public bool ShouldShowChallengeDetail { get; set; }

        public Guid? ChallengeDetailId { get; set; }
    }
}
