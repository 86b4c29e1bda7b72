/*
 * Flat export row for one user's custom action: organization and action names, user identity
 * fields, points and action date.
 */
using System;

namespace Eltaria.DataObject.ActionType
{
    public class UserActionCustomExportSdo
    {
        public string Permalink { get; set; }
        public string OrganizationName { get; set; }
        public string ActionCustomName { get; set; }
        public string Username { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int NbPoints { get; set; }
        public DateTime ActionDate { get; set; }
    }
}
