/*
 * Shows a string underlined in a TextView, or clears the text when the string is null, empty or
 * whitespace.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class TextUnderlinedTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, string>
    {
        #region Constructor

        public TextUnderlinedTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        { }

        #endregion

        #region Properties

        #endregion

        #region MvxBindingValuesToView

        protected override void SetValueImpl(Android.Widget.TextView target, string value)
        {
            if (value.IsNotNullOrWhiteSpace())
            {
                target.Text = value;
                // OR-ing in the flag adds underlining while keeping the paint's other flags.
                target.PaintFlags |= PaintFlags.UnderlineText;
                return;
            }

            target.Text = string.Empty;
        }

        #endregion
    }
}
