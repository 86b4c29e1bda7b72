/*
 * Styles a draw-choice text view from a match prognosis view model. Each call picks one drawable
 * background and one text colour from the match phase flags and from whether the user chose a
 * draw. The three phase checks are separate if statements, not an else chain. When more than one
 * flag is true, the later block overwrites the earlier one's styling. When none is true, the view
 * keeps whatever it last showed.
 */
using Android.Graphics;
using Android.Runtime;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Provides a binding to assign the draw button background and text color depending of the current match state and user choice
    /// </summary>
    public class DrawButtonTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, MatchPrognosisViewModel>
    {
        public DrawButtonTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, MatchPrognosisViewModel value)
        {
            // Nothing is applied when either the view or the view model is null, so the view keeps
            // its previous background and text colour.
            if (target != null && value != null)
            {
                if (value.MatchEnded)
                {
                    if (value.UserChoiceIsDraw)
                    {
                        // For a finished match where the user picked a draw, a good prognosis
                        // reuses the in-progress pressed drawable and a wrong one gets the red
                        // pressed drawable. Both cases use white text.
                        if (value.Post.IsMyPrognosisGood)
                        {
                            target.SetBackgroundResource("match_in_progress_pressed".ToDrawableResourceId());
                            target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.White)));
                        }
                        else
                        {
                            target.SetBackgroundResource("eltaria_red_state_pressed".ToDrawableResourceId());
                            target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.White)));
                        }
                    }
                    else
                    {
                        // After the match, a choice other than a draw is shown as an unpressed
                        // light gray button with its text colour taken from a colour resource.
                        target.SetBackgroundResource("eltaria_lightgray_state_unpressed".ToDrawableResourceId());
                        target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, 2131034157)));
                    }
                }

                // This runs even when MatchEnded was true, so if both flags are set, this block's
                // styling replaces the one applied above.
                if (value.CanChangePrognosis)
                {
                    if (value.UserChoiceIsDraw)
                    {
                        target.SetBackgroundResource("match_pronosticable_pressed".ToDrawableResourceId());
                        target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.White)));
                    }
                    else
                    {
                        target.SetBackgroundResource("match_pronosticable_unpressed".ToDrawableResourceId());
                        target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, 2131034133)));
                    }
                }

                // Checked last, so a match in progress overrides anything the two earlier blocks
                // set on the view.
                if (value.IsMatchInProgress)
                {
                    if (value.UserChoiceIsDraw)
                    {
                        target.SetBackgroundResource("match_in_progress_pressed".ToDrawableResourceId());
                        target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.White)));
                    }
                    else
                    {
                        target.SetBackgroundResource("match_in_progress_unpressed".ToDrawableResourceId());
                        target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, 2131034131)));
                    }
                }
            }
        }
    }
}
