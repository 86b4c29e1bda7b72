using Android.Graphics;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// The share of forecasters who picked participant 1 once the match is over ("42%"), in bold
    /// when it was the user's pick; hidden while the percentages are not to be shown.
    /// </summary>
    public class PercentParticipant1MatchOverTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, MatchPrognosisViewModel>
    {
        public PercentParticipant1MatchOverTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, MatchPrognosisViewModel value)
        {
            if (target == null || value == null)
            {
                return;
            }

            target.Visibility = value.PercentagesVisibility ? ViewStates.Visible : ViewStates.Gone;
            target.Text = $"{value.Participant1Percentage}%";
            target.SetTypeface(target.Typeface, value.UserChoiceIsParticipant1 ? TypefaceStyle.Bold : TypefaceStyle.Normal);
        }
    }
}
