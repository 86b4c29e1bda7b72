/*
 * Sets a TextView's text colour from a post's colour string, converted with ToAndroidColor. The
 * theme default is used when the string is null, empty or whitespace. Both the source string and
 * the fallback are virtual, so a subclass can swap either one.
 */
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Colours the poll button's text with PollInfos.ButtonTextColor, or the theme's default poll button
    /// text colour when the post sets none.
    /// </summary>
    public class PollButtonForegroundTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, EltariaPostSdo>
    {
        public PollButtonForegroundTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, EltariaPostSdo value)
        {
            // A null view or post leaves the current text colour unchanged.
            if (target != null && value != null)
            {
                var color = PostColor(value);
                target.SetTextColor((color.IsNullOrWhiteSpace() ? DefaultColor : color).ToAndroidColor());
            }
        }

        /// <summary>
        /// A post with no PollInfos yields null here, so it falls back to DefaultColor.
        /// </summary>
        protected virtual string PostColor(EltariaPostSdo value) => value.PollInfos?.ButtonTextColor;

        protected virtual string DefaultColor => ThemeService.Instance.PollButtonForeground;
    }
}
