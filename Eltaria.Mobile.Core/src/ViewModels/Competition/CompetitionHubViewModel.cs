/*
 * Shows the bottom navigation bar each time the competition hub view appears, then runs the base
 * appearance handling.
 */
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Competition;

public class CompetitionHubViewModel : BaseViewModel
{
    public override void ViewAppeared()
    {
        this.IsBottomNavigationVisible(true);
        base.ViewAppeared();
    }
}
