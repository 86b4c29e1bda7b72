/*
 * A gallery result of type Transformation that holds MediaTransformation values keyed by int; the
 * dictionary reference is stored as passed rather than copied.
 */
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.ViewModels.Medias
{
    public class MediaGalleryTransformationResult : MediaGalleryResult
    {
        public MediaGalleryTransformationResult(IDictionary<int, MediaTransformation> transformations) : base(MediaGalleryResultType.Transformation)
        {
            Transformations = transformations;
        }

        public IDictionary<int, MediaTransformation> Transformations { get; set; }
    }
}
