/*
 * Styles a prognosis button from a MatchPrognosisViewModel by setting a background drawable,
 * looked up by name, and a text colour. Three independent state checks each restyle the view
 * according to whether this button's participant was picked. IsPicked is virtual, so a subclass
 * can point the same styling at another choice. When none of the three flags is set, the view
 * keeps its previous look.
 */
using Android.Graphics;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// The participant 1 button, styled as the draw button is, from the match state and whether
    /// the user picked participant 1.
    /// </summary>
    public class Participant1ButtonTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, MatchPrognosisViewModel>
    {
        public Participant1ButtonTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, MatchPrognosisViewModel value)
        {
            // A null target or model is ignored and the current style stays.
            if (target == null || value == null)
            {
                return;
            }

            // White is resolved through AndroidService's context rather than the target's.
            var white = new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.White));

            // As for the draw button, the three checks are independent: the last one true decides.
            if (value.MatchEnded)
            {
                // On an ended match the picked button shows the outcome: match_in_progress_pressed
                // for a good prognosis, eltaria_red_state_pressed otherwise.
                if (IsPicked(value))
                {
                    target.SetBackgroundResource((value.Post.IsMyPrognosisGood ? "match_in_progress_pressed" : "eltaria_red_state_pressed").ToDrawableResourceId());
                    target.SetTextColor(white);
                }
                else
                {
                    target.SetBackgroundResource("eltaria_lightgray_state_unpressed".ToDrawableResourceId());
                    target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.generic_faded_text_color)));
                }
            }

            // Example: with MatchEnded and IsMatchInProgress both true and this participant
            // picked, the red ended style is set first and then replaced by
            // match_in_progress_pressed.
            if (value.CanChangePrognosis)
            {
                if (IsPicked(value))
                {
                    target.SetBackgroundResource("match_pronosticable_pressed".ToDrawableResourceId());
                    target.SetTextColor(white);
                }
                else
                {
                    target.SetBackgroundResource("match_pronosticable_unpressed".ToDrawableResourceId());
                    target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.eltaria_black)));
                }
            }

            if (value.IsMatchInProgress)
            {
                if (IsPicked(value))
                {
                    target.SetBackgroundResource("match_in_progress_pressed".ToDrawableResourceId());
                    target.SetTextColor(white);
                }
                else
                {
                    target.SetBackgroundResource("match_in_progress_unpressed".ToDrawableResourceId());
                    target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.eltaria_black)));
                }
            }
        }

        /// <summary>
        /// The base class reads UserChoiceIsParticipant1; overriding this is how the other buttons
        /// reuse the styling.
        /// </summary>
        protected virtual bool IsPicked(MatchPrognosisViewModel value) => value.UserChoiceIsParticipant1;
    }
}
