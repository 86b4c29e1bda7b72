namespace Eltaria.DataObject.SupportMyCause;

///<summary>List of Support My cause Project States</summary>
public enum SmcProjectStateSdo
{
    /// <summary>
    /// Numbers do not follow declaration order: planned is 8 though listed second. Match on names
    /// or the explicit values, never on position.
    /// </summary>
    draft = 0,
    planned = 8,
    submit = 1,
    select = 2,
    vote = 3,
    deliberate = 4,
    ended = 5,
    archived = 6,
    deleted = 7
}
