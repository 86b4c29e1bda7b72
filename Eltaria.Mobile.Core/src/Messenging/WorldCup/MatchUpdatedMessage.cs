/*
 * Carries an updated match prognosis view model. The constructor does not set it, so it is null
 * until assigned.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;

namespace Eltaria.Mobile.Core.Messenging.WorldCup;

public class MatchUpdatedMessage : MvxMessage
{
    public MatchUpdatedMessage(object sender) : base(sender)
    {
    }

    public MatchPrognosisViewModel UpdatedMatch { get; set; } = null;
}
