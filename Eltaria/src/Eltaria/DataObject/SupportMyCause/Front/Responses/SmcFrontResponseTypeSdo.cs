namespace Eltaria.DataObject.SupportMyCause.Front.Responses;

///<summary>Type of the Front Support My Cause response</summary>
public enum SmcFrontResponseTypeSdo
{
    /// <summary>
    /// Error is pinned to 0 so an unset response type reads as an error; the rest count up from 1.
    /// </summary>
    Error = 0,
    ListProjects,
    FormPage,
    SelectPage,
    VotePage,
    DeliberationPage,
    GagnantPage
}
