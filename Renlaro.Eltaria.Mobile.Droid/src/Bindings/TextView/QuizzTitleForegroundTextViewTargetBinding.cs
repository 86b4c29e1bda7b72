using Eltaria.DataObject.Post;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Colours a text with the quiz's title colour (QuizzInfos.TitleColor), or the theme's default
    /// quiz title colour when the post sets none.
    /// </summary>
    public class QuizzTitleForegroundTextViewTargetBinding : PostForegroundViewTargetBinding
    {
        public QuizzTitleForegroundTextViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override string PostColor(EltariaPostSdo value) => value.QuizzInfos?.TitleColor;

        protected override string DefaultColor => ThemeService.Instance.QuizzTitleForeground;
    }
}
