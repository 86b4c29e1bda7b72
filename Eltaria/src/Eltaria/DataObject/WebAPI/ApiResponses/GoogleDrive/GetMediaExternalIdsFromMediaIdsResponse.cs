/*
 * Pairs each media Guid with its external media id string, and returns those pairs as a list in a
 * controller response.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.GoogleDrive
{
    public class MediaIdsWrapper
    {
        public Guid MediaId { get; set; }
        public string ExternalMediaId { get; set; }
    }

    public class GetMediaExternalIdsFromMediaIdsResponse: ControllerResponsePcl
    {
        public List<MediaIdsWrapper> IdList { get; set; }
    }
}
