/*
 * Converts an external image provider to the matching media provider or image-generator engine,
 * and says whether it generates images. Only DallE counts as a generator. BingImageSearch maps to
 * a media provider but has no engine.
 */
using System;
using Eltaria.DataObject.ImageGenerator.Enums;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.ExternalImage
{
    public static class ExternalImageProviderSdoExtensions
    {
        public static MediaProviderSdo ToMediaProviderSdo(this ExternalImageProviderSdo externalProvider)
        {
            switch(externalProvider)
            {
                case ExternalImageProviderSdo.BingImageSearch:
                    return MediaProviderSdo.BingImageSearch;
                case ExternalImageProviderSdo.DallE:
                    return MediaProviderSdo.DallE;
            }

            // Any provider value without a case above throws here.
            throw new ArgumentOutOfRangeException($"ExternalImageProvider : {externalProvider}");
        }

        public static bool IsImageGenerator(this ExternalImageProviderSdo externalProvider)
        {
            return externalProvider == ExternalImageProviderSdo.DallE;
        }

        public static ImageGeneratorEngineNameSdo ToImageGeneratorEngineName(this ExternalImageProviderSdo externalProvider)
        {
            if (externalProvider == ExternalImageProviderSdo.DallE)
            {
                return ImageGeneratorEngineNameSdo.DallE;
            }

            // BingImageSearch throws here, so call IsImageGenerator before converting.
            throw new Exception($"{externalProvider} is not an image generator engine");
        }
    }
}
