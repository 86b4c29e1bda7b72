/*
 * Pairs a started task with the endpoint it serves, so the dispatcher can prune, await or clear it
 * by status.
 */
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Resilience.Models
{
    public class RunningTaskInfos
    {
        private RunningTaskInfos()
        {
            
        }

        public RunningTaskInfos(string endpoint, Task task)
        {
            Task = task;
            Endpoint = endpoint;
        }

        public Task Task { get; private set; }
        public string Endpoint { get; private set; }
    }
}
