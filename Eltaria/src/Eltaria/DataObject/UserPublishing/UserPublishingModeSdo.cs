namespace Eltaria.DataObject.UserPublishing;

/// <summary>
/// Determine the parameters "model" of the current popup (hide/show of sharing on social networks, propagate on company page or not .etc)
/// </summary>
public enum UserPublishingModeSdo
{
    /// <summary>
    /// UserAndCompanyPage is 3, the same as User | CompanyPage, though the enum has no Flags
    /// attribute.
    /// </summary>
    Disabled = 0,
    User = 1,
    CompanyPage = 2,
    UserAndCompanyPage = 3
}
