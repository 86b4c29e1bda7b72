/*
 * Passes download and cancel requests to the platform download manager reached through XService
 * and records each returned download id in a per-instance set. A lazily created shared instance is
 * available through Instance, and a lock with a second null check makes concurrent first callers
 * get one object. The public constructor still allows separate instances, each with its own set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.CrossPlugins;

namespace Eltaria.Mobile.Core.Services.DownloadService
{
    public class CoreDownloadService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private readonly HashSet<Guid> _downloadIds;

        private static CoreDownloadService _instance;

        public static CoreDownloadService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new CoreDownloadService();
                        }
                    }
                }

                return _instance;
            }
        }

        public CoreDownloadService()
        {
            _downloadIds = new HashSet<Guid>();
        }

        /// <summary>
        /// Cancellation goes straight to the download manager and does not remove the id from the
        /// set.
        /// </summary>
        public Task CancelDownload(Guid downloadId)
        {
            return XService.Instance.DownloadManager.CancelDownload(downloadId);
        }

        public async Task<Guid> Download(string uri)
        {
            var res = await XService.Instance.DownloadManager.Download(uri);
            // The id is recorded whatever its value, including Guid.Empty; the set ignores
            // duplicates.
            _downloadIds.Add(res);
            return res;
        }

        public async Task<Guid> DownloadAndNotify(string uri)
        {
            var res = await XService.Instance.DownloadManager.DownloadAndNotify(uri);
            _downloadIds.Add(res);
            return res;
        }
    }
}
