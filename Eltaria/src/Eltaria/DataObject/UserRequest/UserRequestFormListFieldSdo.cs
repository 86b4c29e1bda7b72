namespace Eltaria.DataObject.UserRequest;

public enum UserRequestFormListFieldSdo
{   
    /// <summary>
    /// From BO_UR_States
    /// </summary>
    State = 0,  
    /// <summary>
    /// From User_Request_Kind
    /// </summary>
    Kind = 1,
    /// <summary>
    /// Title has no source note, unlike the other fields.
    /// </summary>
    Title = 2,
    /// <summary>
    /// From User_Request_Kind
    /// </summary>
    Audience = 3
}
