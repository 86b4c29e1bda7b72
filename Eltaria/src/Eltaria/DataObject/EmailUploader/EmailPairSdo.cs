/*
 * Pairs a login email with an optional contact email and gives the pair value equality, so
 * duplicate pairs collapse in sets, dictionaries and Distinct.
 */
using System;

namespace Eltaria.DataObject.EmailUploader
{
    public class EmailPairSdo : IEquatable<EmailPairSdo>
    {
        public EmailPairSdo(string email1, string email2)
        {
            LoginEmail = email1;
            ContactEmail = email2;
        }

        public string LoginEmail { get; set; }
        public string ContactEmail { get; set; }

        public override int GetHashCode()
        {
            // Adds the two hashes, a null contact counting as 0; LoginEmail must not be null.
            return LoginEmail.GetHashCode() + (ContactEmail?.GetHashCode() ?? 0);
        }

        public override bool Equals(object obj)
        {
            var p = obj as EmailPairSdo;
            return p != null && Equals(p);
        }

        public bool Equals(EmailPairSdo other)
        {
            // String == is ordinal and case-sensitive, so pairs differing only in letter case are
            // unequal.
            return LoginEmail == other.LoginEmail && ContactEmail == other.ContactEmail;
        }

        public override string ToString()
        {
            // Blank contacts print as the login email alone, without the separator.
            return LoginEmail + (string.IsNullOrWhiteSpace(ContactEmail) ? "" : " | " + ContactEmail);
        }
    }
}
