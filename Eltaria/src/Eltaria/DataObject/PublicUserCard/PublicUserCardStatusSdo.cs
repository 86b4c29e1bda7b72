namespace Eltaria.DataObject.PublicUserCard
{
    /// <summary>
    /// Enum statut user
    /// </summary>
    public enum PublicUserCardStatusSdo
    {
        /// <summary>
        /// Lower-case names with implicit ordinals, from active = 0 to deleted = 4.
        /// </summary>
        active,
        refused,
        unregister,
        revoked,
        deleted
    }
}
