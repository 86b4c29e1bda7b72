/*
 * One named string property of a social account, with its own id.
 */
using System;

namespace Eltaria.DataObject.SocialAccount
{
    public class SocialAccountPropertySdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
