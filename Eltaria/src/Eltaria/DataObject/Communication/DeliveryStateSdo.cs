/*
 * Four delivery states; Unprocessed is 0 and Processing comes last at 3.
 */
namespace Eltaria.DataObject.Communication
{
    public enum DeliveryStateSdo
    {
        Unprocessed,
        Delivered,
        Cancelled,
        Processing
    }
}
