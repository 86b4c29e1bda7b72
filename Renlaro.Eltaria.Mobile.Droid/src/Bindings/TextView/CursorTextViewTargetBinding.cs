/*
 * Binds a resource name string to a text view's cursor drawable, converting it with
 * ToXmlResourceId.
 */
using Android.Widget;

using Renlaro.Eltaria.Mobile.Droid.Extensions;

using MvvmCross.Platforms.Android.Binding.Target;

using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CursorTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, string>
    {
        public CursorTextViewTargetBinding(global::Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, string value)
        {
            if (target != null)
            {
                // A blank or null value leaves the current cursor untouched.
                if (value.IsNotNullOrWhiteSpace())
                {
                    target.SetCursorDrawableId(value.ToXmlResourceId());

                    if (target is Android.Widget.EditText editText)
                    {
                        // Puts the caret after the last character once the drawable changes.
                        editText.SetSelection(editText.Length());
                    }
                }
            }
        }
    }
}
