/*
 * Delegates for ongoing and finished connectivity diagnostic events, both receiving a DiagEvent.
 */
using Eltaria.DataObject.Preferences;

namespace Eltaria.Mobile.Core.Services.DiagnosticService
{
    public delegate void DiagConnectivityEventHandler(object sender, DiagEvent e);
    public delegate void DiagConnectivityFinishedEventHandler(object sender, DiagEvent e);
}
