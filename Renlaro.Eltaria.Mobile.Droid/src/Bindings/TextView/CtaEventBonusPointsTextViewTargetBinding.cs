/*
 * Binds a post's CTA bonus points to a text view, showing a value such as 25 as "25 Pts" and
 * hiding the view otherwise.
 */
using Android.Views;
using Android.Widget;

using MvvmCross.Platforms.Android.Binding.Target;

using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;

using Color = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CtaEventBonusPointsTextViewTargetBinding : MvxAndroidTargetBinding
    {
        public CtaEventBonusPointsTextViewTargetBinding(object target) : base(target)
        {
        }

        public override System.Type TargetType => typeof(Android.Widget.TextView);

        protected override void SetValueImpl(object target, object value)
        {
            Android.Widget.TextView v = target as Android.Widget.TextView;

            EltariaPostSdo p = value as EltariaPostSdo;

            if (p != null && v != null)
            {
                // A null CtaInfos makes this lifted comparison false, as do zero and negatives;
                // Invisible keeps the view's space in the layout.
                if (p.CtaInfos?.BonusPoints > 0)
                {
                    v.Visibility = ViewStates.Visible;
                    v.Text = $"{p.CtaInfos.BonusPoints} Pts";
                }
                else
                {
                    v.Visibility = ViewStates.Invisible;
                }
            }
        }
    }
}
