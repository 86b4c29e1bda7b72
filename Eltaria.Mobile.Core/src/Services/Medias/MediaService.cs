/*
 * Thin shared wrapper over the web API client for media uploads: it fetches new upload infos,
 * requests a SAS key for given upload infos, and finalizes a media submission. Each method hands
 * back the client's task directly, with no caching, awaiting or exception handling, so results and
 * errors reach the caller exactly as the client produces them.
 */
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using Eltaria.Mobile.Client.Clients;

namespace Eltaria.Mobile.Core.Services.Medias;

public class MediaService
{
    #region Variables
    // ReSharper disable once InconsistentNaming
    private static readonly object Instancelock = new object();
    private static MediaService _instance;
    
    #endregion
    #region Properties
    #endregion
    #region Initializers
    public static MediaService Instance
    {
        get
        {
            // The first null check skips the lock once the instance exists, and the second check
            // inside the lock stops two threads that both saw null from each creating one.
            if (_instance == null)
                lock (Instancelock)
                {
                    if (_instance == null)
                        _instance = new MediaService();
                }

            return _instance;
        }
    }

    #endregion
    #region Methods
    public Task<NewUploadInfosResponse> GetNewUploadInfosAsync(CancellationToken ct)
    {
        return WebApiHttpClient.Instance.GetAsync<NewUploadInfosResponse>("/Media/GetNewUploadInfos", ct);
    }

    /// <summary>
    /// Unlike GetNewUploadInfosAsync, this call and the finalize call take no cancellation token,
    /// so callers cannot cancel them.
    /// </summary>
    public Task<SasKeyResponse> GetSasKeyAsync(MediaUploadInfos infos)
    {
        return WebApiHttpClient.Instance.PostAsync<SasKeyResponse>("/Media/GetSasKey", infos);
    }
     
    public Task<FinalizeMediaSubmissionResponse> FinalizeMediaSubmissionAsync(SubmittedMediaDescription mediaDescription)
    {
        return WebApiHttpClient.Instance.PostAsync<FinalizeMediaSubmissionResponse>("/Media/FinalizeMediaSubmission", mediaDescription);
    }
    #endregion
}
