/*
 * Contract for sharing a URI through WhatsApp, reporting success as a bool.
 */
using System;

namespace Eltaria.Mobile.Core.CrossPlugins.ExternalShare
{
    public interface IWhatsAppClient
    {
        bool ShareContent(Uri content);
    }
}
