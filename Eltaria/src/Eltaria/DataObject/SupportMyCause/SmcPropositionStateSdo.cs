namespace Eltaria.DataObject.SupportMyCause;

///<summary>List of Support My cause Proposition States</summary>
public enum SmcPropositionStateSdo
{
    /// <summary>
    /// draft is 0, so an unset proposition state reads as draft.
    /// </summary>
    draft = 0,
    submitted = 1,
    accepted = 2,
    refused = 3,
    maybe = 4,
    won = 5
}
