/*
 * Four channel display styles; Classic is 0 and the default value.
 */
namespace Eltaria.DataObject.Channel
{
    public enum ChannelDisplayStyle
    {
        Classic,
        Mobile,
        Descbox,
        Card
    }
}
