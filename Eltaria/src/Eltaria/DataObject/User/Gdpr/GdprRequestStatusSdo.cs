/*
 * States of a GDPR request, from pending 0 to processed 4.
 */
namespace Eltaria.DataObject.User.Gdpr
{
    public enum GdprRequestStatusSdo
    {
        pending = 0,
        accepted = 1,
        refused = 2,
        archived = 3,
        processed = 4
    }
}
