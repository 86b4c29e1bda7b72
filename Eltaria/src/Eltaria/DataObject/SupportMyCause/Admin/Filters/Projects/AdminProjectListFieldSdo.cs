/*
 * Fields of the admin project list, such as title, dates and the proposition, validated, refused
 * and vote counts, from Title 0 to Audience 9.
 */
using Eltaria.DataObject.Common.Attributes;


namespace Eltaria.DataObject.SupportMyCause.Admin.Filters.Projects;

///<summary> Type of field </summary>
public enum AdminProjectListFieldSdo
{
    Title,
    State,
    CreationDate,
    SubmitDate,
    EndedDate,
    PropositionCount,
    ValidatedCount,
    RefusedCount,
    VoteCount,
    Audience
}
