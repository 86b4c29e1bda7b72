/*
 * Shows a bound HTML string as formatted text in a TextView through the FromHtml extension.
 */
using Android.Content;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class HtmlTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, String>
    {
        public HtmlTextViewTargetBinding(Android.Widget.TextView target) : base(target) { }

        protected override void SetValueImpl(Android.Widget.TextView target, String stringValue)
        {
            // Null leaves the previous text in place; an empty string still goes through FromHtml.
            if (stringValue == null) return;
            target.TextFormatted = stringValue.FromHtml();
        }
    }
}
