using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Shows the points the poll gives (PollInfos.NbPointsPoll), as "25 Pts", like the call-to-action
    /// points; missing info or no points hide the label but keep its space.
    /// </summary>
    public class PollBonusPointsTextViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, EltariaPostSdo>
    {
        public PollBonusPointsTextViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, EltariaPostSdo value)
        {
            if (target is not Android.Widget.TextView textView || value == null)
            {
                return;
            }

            var points = Points(value);
            if (points > 0)
            {
                textView.Visibility = ViewStates.Visible;
                textView.Text = $"{points} Pts";
            }
            else
            {
                textView.Visibility = ViewStates.Invisible;
            }
        }

        protected virtual int? Points(EltariaPostSdo value) => value.PollInfos?.NbPointsPoll;
    }
}
