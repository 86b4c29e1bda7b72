using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// The participant 2 button, styled as the participant 1 button is, from the match state and
    /// whether the user picked participant 2.
    /// </summary>
    public class Participant2ButtonTextViewTargetBinding : Participant1ButtonTextViewTargetBinding
    {
        public Participant2ButtonTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override bool IsPicked(MatchPrognosisViewModel value) => value.UserChoiceIsParticipant2;
    }
}
