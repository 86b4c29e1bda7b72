using Eltaria.DataObject.Post;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Gives the quiz button a rounded background of the quiz's button colour (QuizzInfos.ButtonColor),
    /// or the theme's default quiz button colour when the post sets none.
    /// </summary>
    public class QuizzButtonBackgroundTextViewTargetBinding : PollButtonBackgroundTextViewTargetBinding
    {
        public QuizzButtonBackgroundTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override string PostColor(EltariaPostSdo value) => value.QuizzInfos?.ButtonColor;

        protected override string DefaultColor => ThemeService.Instance.QuizzButtonBackground;
    }
}
