using System;

namespace Eltaria.DataObject.Campaign
{
    /// <summary>
    /// Display form of a campaign built from CampaignInfosSdo.
    /// </summary>
    public class CampaignSdo
    {
        public Guid Id { get; set; }
        public TypeCampaignSdo Type { get; set; }
        public string Name { get; set; }
        public string ColorHeader { get; set; }
        public string ColorText { get; set; }
        public string Description { get; set; }
        public string PictoUrl { get; set; }
        /// <summary>
        /// Peut être dépréciée au profit du champ ColorHeader.
        /// Elle ne sera donc plus alimentée pour les actions futures.
        /// </summary>
        [Obsolete("Utiliser le champ ColorHeader")]
        public string CampaignMainColor { get; set; }
    }
}
