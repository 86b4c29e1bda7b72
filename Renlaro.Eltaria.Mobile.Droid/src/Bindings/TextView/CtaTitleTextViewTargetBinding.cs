/*
 * Binds a post's title to a text view in full, without truncation, and collapses the view when the
 * title is blank.
 */
using Android.Views;
using Android.Widget;

using MvvmCross.Platforms.Android.Binding.Target;

using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;

using Color = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CtaTitleTextViewTargetBinding : MvxAndroidTargetBinding
    {
        public CtaTitleTextViewTargetBinding(object target) : base(target)
        {
        }

        public override System.Type TargetType => typeof(Android.Widget.TextView);

        protected override void SetValueImpl(object target, object value)
        {
            Android.Widget.TextView v = target as Android.Widget.TextView;

            EltariaPostSdo item = value as EltariaPostSdo;

            if (item != null && v != null)
            {
                // A blank or null title sets Gone, so the view takes no layout space.
                if (item.Title.IsNotNullOrWhiteSpace())
                {
                    v.Visibility = ViewStates.Visible;
                    v.Text = item.Title;
                }
                else
                {
                    v.Visibility = ViewStates.Gone;
                }
            }
        }
    }
}
