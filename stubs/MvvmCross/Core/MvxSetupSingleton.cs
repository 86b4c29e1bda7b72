// Stands in for MvvmCross: runs setup once and tells each monitor when it has finished.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MvvmCross.Core
{
    public interface IMvxSetupMonitor
    {
        Task InitializationComplete();
    }

    public abstract class MvxSetupSingleton
    {
        private readonly object _lock = new object();
        private readonly List<IMvxSetupMonitor> _monitors = new List<IMvxSetupMonitor>();
        private bool _initialized;

        protected MvxSetupSingleton(MvxSetup setup)
        {
            Setup = setup;
        }

        protected MvxSetup Setup { get; }

        public virtual void EnsureInitialized()
        {
            lock (_lock)
            {
                if (_initialized)
                    return;
                Setup.InitializePrimary();
                Setup.InitializeSecondary();
                _initialized = true;
            }
        }

        /// <summary>Runs setup if it has not run, then calls the monitor's InitializationComplete unless it was cancelled meanwhile.</summary>
        public virtual void InitializeAndMonitor(IMvxSetupMonitor setupMonitor)
        {
            lock (_lock)
                _monitors.Add(setupMonitor);
            EnsureInitialized();
            bool stillMonitoring;
            lock (_lock)
                stillMonitoring = _monitors.Remove(setupMonitor);
            if (stillMonitoring)
                setupMonitor.InitializationComplete();
        }

        public virtual void CancelMonitor(IMvxSetupMonitor setupMonitor)
        {
            lock (_lock)
                _monitors.Remove(setupMonitor);
        }
    }
}
