/*
 * Contract for starting downloads, optionally with a notification, each identified by a Guid that
 * CancelDownload accepts.
 */
using System;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.CrossPlugins.Download
{
    public interface IDownloadManager
    {
        Task<Guid> Download(string uri);
        Task<Guid> DownloadAndNotify(string uri);
        Task CancelDownload(Guid downloadId);
    }
}
