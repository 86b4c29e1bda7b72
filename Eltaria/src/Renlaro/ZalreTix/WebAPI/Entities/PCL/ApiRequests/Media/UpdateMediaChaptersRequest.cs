/*
 * Request body carrying the MediaChapterSdo chapter list for a media update.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Media.Embed;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Media
{
    public class UpdateMediaChaptersRequest
    {
        public List<MediaChapterSdo> Chapters { get; set; }
    }
}
