/*
 * Treats a public user card status as notifiable only when it equals active; every other value
 * yields false.
 */
namespace Eltaria.DataObject.PublicUserCard
{
    public static class PublicUserCardStatusSdoExtensions
    {
        public static bool IsNotifiable(this PublicUserCardStatusSdo pucs)
        {
            return pucs == PublicUserCardStatusSdo.active;
        }
    }
}
