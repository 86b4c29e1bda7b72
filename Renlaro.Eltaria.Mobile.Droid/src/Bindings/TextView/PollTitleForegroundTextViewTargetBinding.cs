using Eltaria.DataObject.Post;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Colours a text with the poll's title colour (PollInfos.TitleColor), or the theme's default
    /// poll title colour when the post sets none.
    /// </summary>
    public class PollTitleForegroundTextViewTargetBinding : PostForegroundViewTargetBinding
    {
        public PollTitleForegroundTextViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override string PostColor(EltariaPostSdo value) => value.PollInfos?.TitleColor;

        protected override string DefaultColor => ThemeService.Instance.PollTitleForeground;
    }
}
