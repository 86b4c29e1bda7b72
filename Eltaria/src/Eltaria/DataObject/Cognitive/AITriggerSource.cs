/*
 * Two trigger sources; Manual is 0, so an unset value means Manual.
 */
namespace Eltaria.DataObject.Cognitive
{
    public enum AITriggerSource
    {
        Manual,
        Automatic
    }
}
