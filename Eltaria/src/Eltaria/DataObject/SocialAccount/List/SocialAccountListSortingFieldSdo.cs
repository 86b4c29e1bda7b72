namespace Eltaria.DataObject.SocialAccount.List
{
    /// <summary>
    /// Represent all permitted sortable columns for social account list
    /// </summary>
    public enum SocialAccountListSortingFieldSdo
    {
        /// <summary>
        /// Network = 0 is the only sortable column.
        /// </summary>
        Network
    }
}
