using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Root
{
    /// <summary>
    /// The bottom bar of the root screen: home and notifications always, the newsfeed when the
    /// company has it, chat when enabled, and the leaderboard only when chat is off.
    /// </summary>
    public class BottomNavigationViewModel : BaseViewModel
    {
        public bool ShowHome => true;

        public bool ShowNotifications => true;

        public bool ShowNewsfeed => EltariaApp.Instance.CurrentCompanyParameters?.IsNewsFeedEnabled == true;

        public bool ShowChat => EltariaApp.Instance.CurrentCompanyParameters?.IsChatEnabled == true;

        public bool ShowLeaderboard => EltariaApp.Instance.ShowLeaderboard && !ShowChat;
    }
}
