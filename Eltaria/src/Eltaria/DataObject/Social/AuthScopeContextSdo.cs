namespace Eltaria.DataObject.Social
{
    /// <summary>
    /// Context of al user requested consents
    /// </summary>
    public enum AuthScopeContextSdo
    {
        /// <summary>
        /// Eltaria App standard features consents
        /// </summary>
        Default,

        /// <summary>
        /// Company page permissions
        /// </summary>
        CompanyPagesSharing,

        /// <summary>
        /// GoogleDrive permission
        /// </summary>
        GoogleDrive
    }
}
