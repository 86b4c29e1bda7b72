/*
 * Admin view of a managed chat room: its state, optional audience, last edit details, media,
 * joined and targeted counts, and its admins.
 */
using Eltaria.DataObject.ManagedRooms;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Chat.Admin
{
    public class ManagedRoomSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public RoomStateSdo State { get; set; }
        public Guid? AudienceId { get; set; }
        public Guid LastEditorId { get; set; }
        public DateTime LastEditionDate { get; set; }
        public string LastEditorFullname { get; set; }
        /// <summary>
        /// Defaults to empty rather than null, so a room with no AudienceId still yields a non-null
        /// name.
        /// </summary>
        public string AudienceName { get; set; } = string.Empty;
        public string MediaShort { get; set; }
        public int NbJoined { get; set; }
        public int NbTargeted { get; set; }
        /// <summary>
        /// Admins has no initializer and stays null until set.
        /// </summary>
        public List<ManagedRoomsAdminSdo> Admins { get; set; }
    }
}
