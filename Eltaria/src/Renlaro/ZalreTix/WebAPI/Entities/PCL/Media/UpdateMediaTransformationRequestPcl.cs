/*
 * Serializable request pairing a media id with the transformation details to apply to that media.
 */
using Eltaria.DataObject.Media;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    [Serializable]
    public class UpdateMediaTransformationRequestPcl
    {
        public Guid MediaId { get; set; }
        public MediaTransformationSdo TransformationInfos { get; set; }
    }
}
