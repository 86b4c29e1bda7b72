/*
 * Handles a competition link only when a user is connected and the current company's parameters
 * have competitions enabled; otherwise the link is ignored without any activation event. Links
 * matching the competition URL pattern open the competition leaderboard, and any other link is
 * handed to the web browser service. Nested try blocks log failures of the browser call and of
 * matching or navigation separately, so execution always reaches the publish that clears the busy
 * flag.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;
using Eltaria.Mobile.Client.Extensions.Security;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Competition;
using Eltaria.Mobile.Common.Services;

namespace Eltaria.Mobile.Core.Services.ExternalActivation.Handlers
{
    internal class CompetitionActivationHandler : ExternalActivationHandler
    {
        public override async Task Process(string message, CancellationToken ct)
        {
            if (!EltariaApiSecurity.Instance.IsUserConnected() || !EltariaApp.Instance.CurrentCompanyParameters.CompetitionsEnabled)
            {
                return;
            }

            try
            {
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, true));

                try
                {
                    // Matches an https URL whose host ends in the app's domain and whose path
                    // later contains a /competition/ segment; the pattern is unanchored, so a
                    // match anywhere in the message counts, and no competition id is read from it,
                    // so the leaderboard always opens with empty navigation data.
                    var eltariaLinkRegex = new Regex(@"https:\/\/.*\.eltaria\.com\/.*\/competition\/");
                    if (eltariaLinkRegex.IsMatch(message))
                    {
                        await NavigationService.Instance.Navigate<CompetitionLeaderboardViewModel, CompetitionLeaderboardViewModel.Navigation>(new CompetitionLeaderboardViewModel.Navigation());
                    }
                    else
                    {
                        try
                        {
                            // Non-matching links open in the browser; a failure here is logged and
                            // swallowed so the busy flag is still cleared.
                            XService.Instance.WebBrowser.ShowWebPage(message);
                        }
                        catch (Exception ex)
                        {
                            AppLogger.Instance.TrackException(ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                }

                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
            }
        }
    }
}
