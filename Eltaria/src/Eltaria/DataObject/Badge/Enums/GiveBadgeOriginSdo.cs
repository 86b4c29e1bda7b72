namespace Eltaria.DataObject.Badge.Enums
{
    /// <summary>
    /// Specify the desired origin of the badge assignment
    /// </summary>
    public enum GiveBadgeOriginSdo
    {
        /// <summary>
        /// User is 0, so an origin left unset reads as User.
        /// </summary>
        User,
        Worker,
        Command,
        PostReward,
        PublicApi
    }
}
