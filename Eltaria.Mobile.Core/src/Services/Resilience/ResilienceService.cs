using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Bookmarks;
using Eltaria.Mobile.Core.Services.Connection;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Resilience.Interfaces;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.Ugc;

namespace Eltaria.Mobile.Core.Services.Resilience
{
    /// <summary>
    /// Requests posted while offline or failing (bookmarks, reactions, shares, tracking,
    /// notification reads, contents) are kept by their services and sent again later. Each
    /// service loads what it kept once per company, then sends it once the device is online.
    /// </summary>
    public class ResilienceService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private static ResilienceService _instance;

        private readonly object _initializationLock = new object();
        private Task _initialization;
        private Guid? _initializedCompanyId;

        public static ResilienceService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new ResilienceService();
                    }

                return _instance;
            }
        }

        public bool IsConnected => ConnectionService.Instance.IsConnected;

        private static IEnumerable<IResilientService> ResilientServices => new IResilientService[]
        {
            BookmarkService.Instance,
            ReactionsService.Instance,
            ShareService.Instance,
            TrackingService.Instance,
            NotificationService.Instance,
            UgcService.Instance
        };

        /// <summary>
        /// Loads the kept requests once for the current company; calls for the same company share
        /// that load, a company change starts a new one.
        /// </summary>
        public Task EnsureInitialized()
        {
            var companyId = EltariaApp.Instance.CurrentCompany?.Id;
            lock (_initializationLock)
            {
                if (_initialization == null || _initializedCompanyId != companyId || _initialization.IsFaulted)
                {
                    _initializedCompanyId = companyId;
                    _initialization = Task.WhenAll(ResilientServices.Select(s => Run(s.Initialize)));
                }

                return _initialization;
            }
        }

        /// <summary>
        /// Not awaited by its callers: failures are logged. Nothing is sent while offline.
        /// </summary>
        public async void InitializeAndFlushResilienceService()
        {
            try
            {
                await EnsureInitialized();

                if (!IsConnected)
                    return;

                await Task.WhenAll(ResilientServices.Select(s => Run(s.Flush)));
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// One service's failure is logged and does not stop the others.
        /// </summary>
        private static async Task Run(Func<Task> action)
        {
            try
            {
                await action();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
