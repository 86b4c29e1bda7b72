/*
 * Passes download and cancel requests to the download manager reached through XService and keeps
 * returned download ids in a per-instance set. Instance lazily creates one shared object under a
 * lock with a second null check, while the public constructor can still build independent
 * instances. Unlike CoreDownloadService, only plain downloads are offered.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.CrossPlugins;

namespace Eltaria.Mobile.Core.Services.DownloadService
{
    public class EltariaDownloadService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private readonly HashSet<Guid> _downloadIds;

        private static EltariaDownloadService _instance;

        public static EltariaDownloadService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new EltariaDownloadService();
                        }
                    }
                }

                return _instance;
            }
        }

        public EltariaDownloadService()
        {
            _downloadIds = new HashSet<Guid>();
        }

        public Task CancelDownload(Guid downloadId)
        {
            return XService.Instance.DownloadManager.CancelDownload(downloadId);
        }

        public async Task<Guid> Download(string uri)
        {
            var downloadId = await XService.Instance.DownloadManager.Download(uri);
            // A Guid.Empty result is still returned to the caller but is not recorded.
            if (downloadId != Guid.Empty)
            {
                _downloadIds.Add(downloadId);
            }
            return downloadId;
        }
    }
}
