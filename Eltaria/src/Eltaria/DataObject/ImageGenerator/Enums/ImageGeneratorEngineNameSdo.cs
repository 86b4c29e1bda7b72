/*
 * Its sole engine is DallE, which an unset value also equals.
 */
namespace Eltaria.DataObject.ImageGenerator.Enums
{
    public enum ImageGeneratorEngineNameSdo
    {
        DallE,
    }
}
