/*
 * Delegates for ongoing and finished user diagnostic events, both receiving a DiagEvent.
 */
using Eltaria.DataObject.Settings;

namespace Eltaria.Mobile.Core.Services.DiagnosticService
{
    public delegate void DiagUserEventHandler(object sender, DiagEvent e);
    public delegate void DiagUserFinishedEventHandler(object sender, DiagEvent e);
}
