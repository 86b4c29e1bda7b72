/*
 * Contract for a resilient service with asynchronous initialize and flush steps.
 */
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.Resilience.Interfaces
{
    public interface IResilientService
    {
        Task Initialize();

        Task Flush();
    }
}
