/*
 * Its only member is OpenAI, so an unset value equals OpenAI.
 */
namespace Eltaria.DataObject.Cognitive
{
    public enum EltariaAIProviderSdo
    {
        OpenAI
    }
}
