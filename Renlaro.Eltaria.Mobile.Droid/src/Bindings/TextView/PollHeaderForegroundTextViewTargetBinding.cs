using Eltaria.DataObject.Post;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Colours a text with the poll's header text colour (PollInfos.TopHeaderTextColor), or the theme's default
    /// poll header text colour when the post sets none.
    /// </summary>
    public class PollHeaderForegroundTextViewTargetBinding : PostForegroundViewTargetBinding
    {
        public PollHeaderForegroundTextViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override string PostColor(EltariaPostSdo value) => value.PollInfos?.TopHeaderTextColor;

        protected override string DefaultColor => ThemeService.Instance.PollHeaderForeground;
    }
}
