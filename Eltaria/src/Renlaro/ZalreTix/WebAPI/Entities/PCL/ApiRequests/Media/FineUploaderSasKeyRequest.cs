/*
 * Carries the Bloburi string and a GroupId Guid as request data.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Media
{
    using System;

    public class FineUploaderSasKeyRequest
    {
        public string Bloburi { get; set; }
        public Guid GroupId { get; set; }
    }
}
