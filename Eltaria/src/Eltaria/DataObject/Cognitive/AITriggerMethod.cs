/*
 * Two trigger methods; Classic is 0 and the default.
 */
namespace Eltaria.DataObject.Cognitive
{
    public enum AITriggerMethod
    {
        Classic,
        DirectPrompt,
    }
}
