/*
 * Contract for device utilities: vibrating for a number of milliseconds and composing an email,
 * plain text by default, with optional recipients.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.CrossPlugins.Utilities
{
    public interface IUtilitiesClient
    {
        void Vibrate(int milliseconds);

        Task SendEmail(string subject, string body, List<string> recipients = null, bool usePlainText = true);
    }
}
