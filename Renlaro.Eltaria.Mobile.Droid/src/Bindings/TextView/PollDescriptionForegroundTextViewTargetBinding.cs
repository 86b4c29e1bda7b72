using Eltaria.DataObject.Post;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Colours a text with the poll's description text colour (PollInfos.DescColor), or the theme's default
    /// poll description text colour when the post sets none.
    /// </summary>
    public class PollDescriptionForegroundTextViewTargetBinding : PostForegroundViewTargetBinding
    {
        public PollDescriptionForegroundTextViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override string PostColor(EltariaPostSdo value) => value.PollInfos?.DescColor;

        protected override string DefaultColor => ThemeService.Instance.PollDescriptionForeground;
    }
}
