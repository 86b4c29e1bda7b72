/*
 * Three origins; None is 0, so an unset value means None.
 */
namespace Eltaria.DataObject.Embedded
{
    public enum RequestComponentOriginSdo
    {
        None,
        Widget,
        Web,
    }
}
