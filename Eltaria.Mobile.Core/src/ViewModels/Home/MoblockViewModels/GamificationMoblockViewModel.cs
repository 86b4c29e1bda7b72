/*
 * Turns a gamification moblock into a bindable leaderboard and the last badge earned. The title
 * falls back to the embedded TxtGamificationTitle when it is blank. Tapping a leaderboard entry
 * opens that user's profile by id.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Moblock;
using Eltaria.DataObject.User.Leaderboard;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Theme;
using Eltaria.Mobile.Theme.Resources.Fonts;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using static Eltaria.Mobile.EmbeddedResources.Moblocks;

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

public class GamificationMoblockViewModel : MoblockViewModel
{
    private ObservableCollection<LeaderboardUserSdo> _leaderboard;

    private BadgeSdo _lastBadge;

    public IMvxAsyncCommand<LeaderboardUserSdo> ShowUserProfileCommand =>
        new MvxAsyncCommand<LeaderboardUserSdo>(DoShowUserProfile);

    public ObservableCollection<LeaderboardUserSdo> Leaderboard
    {
        get => _leaderboard;
        set => SetProperty(ref _leaderboard, value);
    }

    public BadgeSdo LastBadge
    {
        get => _lastBadge;
        set => SetProperty(ref _lastBadge, value);
    }

    public GamificationMoblockViewModel(MoblockSdo moblock)
        : base(MoblockViewModelType.Gamification)
    {
        GamificationMoblockSdo gamificationMoblockSdo = moblock as GamificationMoblockSdo;
        // A null or differently typed moblock is logged, and Leaderboard and LastBadge stay null.
        if (gamificationMoblockSdo == null)
        {
            AppLogger.Instance.TrackException(string.Concat(GetType().Name, " uses ", typeof(GamificationMoblockSdo).Name));
        }
        else
        {
            // The users are copied into a new observable collection. A null Users list makes that
            // constructor throw, and nothing here catches it.
            Leaderboard = new ObservableCollection<LeaderboardUserSdo>(gamificationMoblockSdo.Users);
            LastBadge = gamificationMoblockSdo.LastBadge;
            // A null, empty or whitespace title selects the embedded default.
            Title = gamificationMoblockSdo.Title.IsNullOrWhiteSpace() ? TxtGamificationTitle : gamificationMoblockSdo.Title;
        }
    }

    /// <summary>
    /// The service's task is returned without awaiting. A null user throws when Id is read.
    /// </summary>
    private Task DoShowUserProfile(LeaderboardUserSdo user)
    {
        return UserProfileService.Instance.ShowUserProfile(user.Id);
    }
}
