/*
 * Links a publishing item to the social action that shared it, with that action's account id and
 * key.
 */
using System;
using Eltaria.DataObject.SocialActions;

namespace Eltaria.DataObject.SocialMediaPublishing
{
    public class SmpShareInfosSdo
    {
        public Guid SacId { get; set; }
        public Eltaria.DataObject.SocialActions.SocialActionTypeSdo SacType { get; set; }
        public string SoaAccountId { get; set; }
        public string SoaAccountKey { get; set; }

        /// <summary>
        /// Delegates to SocialActionTypeSdoExtensions, so only CompanyShare and
        /// CompanyPageUserPublishing return true.
        /// </summary>
        public bool IsCompanyPageShare()
        {
            return this.SacType.IsCompanyPageShare();
        }

        public SmpShareInfosSdo()
        {
        }
    }
}
