namespace Eltaria.DataObject.ToastPreference;

/// <summary>
/// Events, Usc and AdminContent are not for use on register; General, News and Chat have no such
/// note.
/// </summary>
public enum ToastPreferenceGroupTypeSdo
{
    General = 0,
    /// <summary>
    /// should never be used on register 
    /// </summary>
    Events = 1,
    /// <summary>
    /// should never be used on register 
    /// </summary>
    Usc = 2,
    News = 3, 
    Chat = 4,
    /// <summary>
    /// should never be used on register
    /// </summary>
    AdminContent = 5
}
