/*
 * Holds two separate flags for the user in UsrId: one saying whether the card can be displayed and
 * one saying whether the user permits it.
 */
using System;

namespace Eltaria.DataObject.PublicUserCard
{
    public class PublicUserCardPreferencesSdo
    {
        public Guid UsrId { get; set; }
        public bool UserCanDisplayPublicCard { get; set; }
        public bool UserPermitPublicUserCard { get; set; }
    }
}
