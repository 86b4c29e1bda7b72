/*
 * Names a mail recipient by email address, with an optional UserId.
 */
using System;

namespace Eltaria.DataObject.Communication
{
    public class MailSentIdentifier
    {
        public Guid? UserId { get; set; }
        public string Email { get; set; }
    }
}
