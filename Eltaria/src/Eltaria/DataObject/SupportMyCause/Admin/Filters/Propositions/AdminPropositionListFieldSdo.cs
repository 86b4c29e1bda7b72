/*
 * Fields of the admin proposition list, numbered from Title 0 to Rank 6.
 */
using Eltaria.DataObject.Common.Attributes;


namespace Eltaria.DataObject.SupportMyCause.Admin.Filters.Propositions;

///<summary> Type of field </summary>
public enum AdminPropositionListFieldSdo
{
    Title,
    State,
    User,
    Category,
    Date,
    VoteCount,
    Rank
}
