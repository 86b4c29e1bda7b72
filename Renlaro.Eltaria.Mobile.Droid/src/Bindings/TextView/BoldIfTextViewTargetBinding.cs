/*
 * Binds a boolean view-model value one way to whether a TextView's text is drawn bold.
 */
using System;
using Android.Graphics;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class BoldIfTextViewTargetBinding : MvxAndroidTargetBinding
    {
        #region Constructor

        public BoldIfTextViewTargetBinding(object target) : base(target)
        { }

        #endregion

        #region Properties

        #endregion

        #region MvxBindingValuesToView

        public override System.Type TargetType => typeof(bool);
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            var textView = target as Android.Widget.TextView;
            if (textView is not null)
            {
                // Convert.ToBoolean accepts bools, numbers (0 is false, any other number is true)
                // and the strings "True" or "False". Any other string throws FormatException. A
                // null value takes the non-bold branch.
                if (value is not null && Convert.ToBoolean(value))
                {
                    textView.SetTypeface(textView.Typeface, TypefaceStyle.Bold);
                }
                else
                {
                    // Passing Normal to SetTypeface alone would keep a typeface that is already
                    // bold. So a non-bold variant is first derived from the current typeface with
                    // Typeface.Create.
                    textView.SetTypeface(Typeface.Create(textView.Typeface, TypefaceStyle.Normal), TypefaceStyle.Normal);
                }
            }
        }

        #endregion
    }
}
