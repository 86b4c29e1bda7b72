/*
 * A share configuration as shown on the front end: its ScsId, name, consent flags, edit
 * permission, optional daily limit, scoring and website link.
 */
using System;

namespace Eltaria.DataObject.ShareCMS
{
    public class FrontShareCmsSdo
    {
        public FrontShareCmsSdo()
        {

        }

        /// <summary>
        /// Copies each property declared in this class onto the target. FrontShareCmsByPostSdo
        /// starts from this copy, so a property added here must also be added to this method or the
        /// copy will drop it.
        /// </summary>
        internal void CopyTo(FrontShareCmsSdo sdo)
        {
            sdo.ScsId = this.ScsId;
            sdo.Name = this.Name;
            sdo.IsConsentRequired = this.IsConsentRequired;
            sdo.IsConsentDone = this.IsConsentDone;
            sdo.CanEditTexts = this.CanEditTexts;
            sdo.DailyLimits = this.DailyLimits;
            sdo.Scoring = this.Scoring;
            sdo.WebsiteLink = this.WebsiteLink;
        }

        public Guid ScsId { get; set; }
        public string Name { get; set; }
        public bool IsConsentRequired { get; set; }
        public bool IsConsentDone { get; set; }
        public bool CanEditTexts { get; set; }
        public int? DailyLimits { get; set; }
        public int Scoring { get; set; }
        public string WebsiteLink { get; set; }
    }
}
