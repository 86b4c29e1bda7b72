/*
 * Company details used for mail: permalink, platform and company names, support address, and the
 * logo as an optional media id or a URL.
 */
using System;

namespace Eltaria.DataObject.Mail
{
    public class CompanyMailInfosSdo
    {
        public string CompanyPermalink { get; set; }

        public string PlateformeName { get; set; }

        public string SupportMail { get; set; }

        public string CompanyName { get; set; }

        public Guid? LogoMediaId { get; set; }

        public string LogoUrl { get; set; }
    }
}
