/*
 * Id and name of an audience attached to a project.
 */
using System;

namespace Eltaria.DataObject.SupportMyCause.Admin
{
    public class SmcAudienceSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
