using Eltaria.DataObject.Post;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Colours the quiz button's text with QuizzInfos.ButtonTextColor, or the theme's default quiz button
    /// text colour when the post sets none.
    /// </summary>
    public class QuizzButtonForegroundTextViewTargetBinding : PollButtonForegroundTextViewTargetBinding
    {
        public QuizzButtonForegroundTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override string PostColor(EltariaPostSdo value) => value.QuizzInfos?.ButtonTextColor;

        protected override string DefaultColor => ThemeService.Instance.QuizzButtonForeground;
    }
}
