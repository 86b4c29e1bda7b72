using Eltaria.DataObject.Post;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Colours a text with the quiz's description text colour (QuizzInfos.DescColor), or the theme's default
    /// quiz description text colour when the post sets none.
    /// </summary>
    public class QuizzDescriptionForegroundTextViewTargetBinding : PostForegroundViewTargetBinding
    {
        public QuizzDescriptionForegroundTextViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override string PostColor(EltariaPostSdo value) => value.QuizzInfos?.DescColor;

        protected override string DefaultColor => ThemeService.Instance.QuizzDescriptionForeground;
    }
}
