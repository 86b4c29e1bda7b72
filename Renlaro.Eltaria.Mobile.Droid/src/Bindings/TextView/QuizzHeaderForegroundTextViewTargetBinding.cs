using Eltaria.DataObject.Post;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Colours a text with the quiz's header text colour (QuizzInfos.TopHeaderTextColor), or the theme's default
    /// quiz header text colour when the post sets none.
    /// </summary>
    public class QuizzHeaderForegroundTextViewTargetBinding : PostForegroundViewTargetBinding
    {
        public QuizzHeaderForegroundTextViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override string PostColor(EltariaPostSdo value) => value.QuizzInfos?.TopHeaderTextColor;

        protected override string DefaultColor => ThemeService.Instance.QuizzHeaderForeground;
    }
}
