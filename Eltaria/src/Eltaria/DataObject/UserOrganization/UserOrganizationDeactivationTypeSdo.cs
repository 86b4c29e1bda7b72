namespace Eltaria.DataObject.UserOrganization
{
    public enum UserOrganizationDeactivationTypeSdo
    {
        /// <summary>
        /// Unknown is -1, so the 0 default means Admin and not Unknown.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// user have been actively disabled by admins
        /// </summary>
        Admin = 0,
        
        /// <summary>
        /// user disabled via offboarding 
        /// </summary>
        SmartOffboarding = 1,

        /// <summary>
        /// user is no longer part of any visible group
        /// </summary>
        ProviderAssignment = 2,

        /// <summary>
        /// user is not in any of the allowed domains / earlier named as domain verification
        /// </summary>
        Whitelist = 3,  
        
        /// <summary>
        /// AccessLoss and Anonymization are 4 and 5; the values are explicit and stored.
        /// </summary>
        AccessLoss = 4,
        Anonymization = 5,
        
        /// <summary>
        /// user is deactivated via external dll ( uscCheckUserAccess)
        /// </summary>
        Command = 6,
        /// <summary>
        /// Explicit values continue without gaps up to 15; a new reason takes 16.
        /// </summary>
        License = 7,// earlier named Renouvellement
        CompanyOut = 8,
        EmailHardBounce = 9,
        Trusted = 10,
        UserSynchronization = 11,
        InstantDeletionRequest = 12,
        AcceptedDeletionRequest = 13,
        Scim = 14,
        ScimManuel = 15
    }
}
