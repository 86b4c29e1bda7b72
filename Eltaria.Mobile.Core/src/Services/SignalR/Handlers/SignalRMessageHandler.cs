/*
 * Base type the push handlers derive from; Process receives the raw JSON payload text.
 */
namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public abstract class SignalRMessageHandler
    {
        public abstract Task Process(string payload);
    }
}
