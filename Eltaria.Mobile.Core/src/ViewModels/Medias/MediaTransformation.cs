/*
 * Holds one edit to a gallery item: its kind, an amount such as a rotation in degrees, and the
 * media the edit produced.
 */
namespace Eltaria.Mobile.Core.ViewModels.Medias
{
    public class MediaTransformation
    {
        private MediaTransformation() { }

        public MediaTransformation(MediaTransformationType type, float value, object resultingMedia)
        {
            Type = type;
            Value = value;
            ResultingMedia = resultingMedia;
        }

        public MediaTransformationType Type { get; set; }

        public float Value { get; set; }

        public object ResultingMedia { get; set; }
    }
}
