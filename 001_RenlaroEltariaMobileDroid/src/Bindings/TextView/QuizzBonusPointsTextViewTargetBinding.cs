using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Shows the points the quiz gives (QuizzInfos.NbPointsQuizz), as "25 Pts", like the call-to-action
    /// points; missing info or no points hide the label but keep its space.
    /// </summary>
    public class QuizzBonusPointsTextViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, EltariaPostSdo>
    {
        public QuizzBonusPointsTextViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, EltariaPostSdo value)
        {
            if (target is not Android.Widget.TextView textView || value == null)
            {
                return;
            }

            if (value.QuizzInfos?.NbPointsQuizz > 0)
            {
                textView.Visibility = ViewStates.Visible;
                textView.Text = $"{value.QuizzInfos.NbPointsQuizz} Pts";
            }
            else
            {
                textView.Visibility = ViewStates.Invisible;
            }
        }
    }
}
