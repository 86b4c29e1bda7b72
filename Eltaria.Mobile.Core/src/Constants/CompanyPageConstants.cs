namespace Eltaria.Mobile.Core.Constants
{
    /// <summary>
    /// Keys of the accounts a share can be published from.
    /// </summary>
    public static class CompanyPageConstants
    {
        /// <summary>
        /// The user's own account rather than one of the company pages.
        /// </summary>
        public const string MyAccountKey = "myAccount";
    }
}
