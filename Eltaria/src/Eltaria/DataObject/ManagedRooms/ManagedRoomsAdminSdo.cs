/*
 * Id and full name of a managed rooms administrator.
 */
using System;

namespace Eltaria.DataObject.ManagedRooms
{ 
    public class ManagedRoomsAdminSdo
    {
        public Guid Id { get; set; }
        public string Fullname { get; set; }
    }
}
