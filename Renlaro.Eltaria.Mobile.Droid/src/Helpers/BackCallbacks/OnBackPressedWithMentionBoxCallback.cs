using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks
{
    /// <summary>
    /// Back first closes an open mention list; only when none is shown does it close the screen.
    /// </summary>
    public class OnBackPressedWithMentionBoxCallback : BaseViewModelCloseBackPressedCallback
    {
        public OnBackPressedWithMentionBoxCallback(BaseViewModel vm) : base(vm)
        {
        }

        public override void HandleOnBackPressed()
        {
            if (MentionBox.Instance.OnBackPressed())
            {
                return;
            }

            base.HandleOnBackPressed();
        }
    }
}
