/*
 * Carries a user's new rank and points, both passed through without checks.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.SignalR;

public class UserRankChangedMessage : MvxMessage
{
    public UserRankChangedMessage(object sender, int rank, int points) : base(sender)
    {
        Rank = rank;
        Points = points;
    }

    public int Points { get; set; }

    public int Rank { get; set; }
}
