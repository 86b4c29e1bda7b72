/*
 * A social account id together with its SocialAccountPropertySdo entries.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.SocialAccount
{
    public class SocialAccountWithPropertiesSdo
    {
        public Guid Id { get; set; }
        public IEnumerable<SocialAccountPropertySdo> Properties { get; set; }
    }
}
