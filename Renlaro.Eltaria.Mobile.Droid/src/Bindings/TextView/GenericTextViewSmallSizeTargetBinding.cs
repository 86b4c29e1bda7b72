/*
 * Sets a TextView's text from a bound string and restyles it as normal weight at size 13.
 */
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class GenericTextViewSmallSizeTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, String>
    {
        public GenericTextViewSmallSizeTargetBinding(Android.Widget.TextView target) : base(target) { }

        protected override void SetValueImpl(Android.Widget.TextView target, String value)
        {
            // The text goes in first and the formatting follows on every set, so even a null value
            // replaces the text and reapplies the small size.
            target.Text = value;
            //we override the binding property
            ThemeHelper.FormatViewText(target, TypefaceStyle.Normal, 13);
        }
    }
}
