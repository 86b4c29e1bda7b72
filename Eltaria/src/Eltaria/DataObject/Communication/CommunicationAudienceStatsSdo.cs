/*
 * Pairs a communication type with its web and mobile audience counts.
 */
namespace Eltaria.DataObject.Communication
{
    public class CommunicationAudienceStatsSdo
    {
        public CommunicationTypeSdo Type { get; set; }
        public int NbWeb { get; set; }
        public int NbMobile { get; set; }
    }
}
