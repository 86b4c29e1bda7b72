/*
 * Three lookup failure kinds; NoConnectors is 0 and the default.
 */
namespace Eltaria.DataObject.Exceptions.VideoConnectors
{
    public enum VideoConnectorNotFoundExceptionTypeSdo
    {
        NoConnectors,
        NoPrivateConnector,
        NoPublicConnector
    }
}
