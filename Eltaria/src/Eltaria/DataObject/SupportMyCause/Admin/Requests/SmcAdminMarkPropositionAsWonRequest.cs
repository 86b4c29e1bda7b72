/*
 * Carries only the rank to give a proposition marked as won.
 */
namespace Eltaria.DataObject.SupportMyCause.Admin.Requests
{
    public class SmcAdminMarkPropositionAsWonRequest
    {
        public int Rank { get; set; }
    }
}
