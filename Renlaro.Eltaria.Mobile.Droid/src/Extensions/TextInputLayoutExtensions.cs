/*
 * Recolors a Material TextInputLayout's label through Java reflection, because the label color
 * lives in a private field; both methods write that same mLabelTextColor field with a single-color
 * state list.
 */
using Android.Graphics;
using Java.Lang.Reflect;

using Google.Android.Material.TextField;

using Class = Java.Lang.Class;
using ColorStateList = Android.Content.Res.ColorStateList;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    //ref: https://stackoverflow.com/a/53450021
    public static class TextInputLayoutExtensions
    {
        public static void SetUnderlinedFocusedColor(this TextInputLayout inputLayout, Color color)
        {
            // GetDeclaredField throws NoSuchFieldException if the Material library renames or
            // drops this private field.
            Field defaultHintColor = Class.FromType(typeof(TextInputLayout)).GetDeclaredField("mLabelTextColor");

            defaultHintColor.Accessible = true;
            // The one empty state set matches every view state, so this color shows whether the
            // field is focused or not.
            defaultHintColor.Set(inputLayout, new ColorStateList(new[] { new int[] { } }, new[] { (int)color }));
        }

        public static void SetUnderlinedDefaultColor(this TextInputLayout inputLayout, Color color)
        {
            Field defaultHintColor = Class.FromType(typeof(TextInputLayout)).GetDeclaredField("mLabelTextColor");

            defaultHintColor.Accessible = true;
            defaultHintColor.Set(inputLayout, new ColorStateList(new[] { new int[] { } }, new[] { (int)color }));
        }
    }
}
