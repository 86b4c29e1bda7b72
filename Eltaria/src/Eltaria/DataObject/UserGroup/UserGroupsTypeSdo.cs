namespace Eltaria.DataObject.UserGroup;

/// <summary>
/// User group type defines how the user group is calculate (if it is a static group, it is a list of user group, if it is a dynamic group, it is a list of user).
/// </summary>
public enum UserGroupsTypeSdo
{
    /// <summary>
    /// A calculated group is a list of user group
    /// </summary>
    CalculatedGroup = 0,
    /// <summary>
    /// A security group is a list of user that have the same assignments on company's channels
    /// </summary>
    SecurityGroup = 1,
    /// <summary>
    /// A segementation group is a list of user that have the same propertie in their user proile. 
    /// Ex: a user that have the community manager in his profile will be in the segementation group named "Community manager"
    /// </summary>
    SegmentationGroup = 2,
    /// <summary>
    /// A dynamic group is a list of user that share the same properties (groupyear by example)
    /// </summary>
    DynamicGroup = 3
}
