/*
 * Holds the Selvatix tracking values tied to a lead: the SocId with its date and URL, nullable ids
 * that may each be missing, a creation date and a target network short name.
 */
using System;

namespace Eltaria.DataObject.Leads
{
    public class SelvatixDataSdo
    {
        public string SocId { get; set; }

        public DateTime SocIdDate { get; set; }

        public string SocIdUrl { get; set; }

        public Guid? UsrId { get; set; }

        public Guid? CopId { get; set; }

        public Guid? PotId { get; set; }

        public Guid? ChaId { get; set; }

        public Guid? SoaId { get; set; }

        public Guid? PscId { get; set; }

        public DateTime CreationDate { get; set; }

        public string TargetNetworkShortName { get; set; }
    }

}
