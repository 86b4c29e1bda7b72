/*
 * Base contract for deep-link handlers: each subclass receives the raw activation message and a
 * cancellation token and does its work asynchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;

namespace Eltaria.Mobile.Core.Services.ExternalActivation.Handlers
{
    internal abstract class ExternalActivationHandler
    {
        public abstract Task Process(string message, CancellationToken ct);
    }
}
