/*
 * Base shape for listed communication items: id, last updater, send date, title and type, shared
 * by released and upcoming items.
 */
using System;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Communication
{
    public class CommunicationItemSdo
    {
        public Guid Id { get; set; }
        public UserLightSdo Updater { get; set; }
        public DateTime SendDate { get; set; }
        public string Title { get; set; }
        public CommunicationTypeSdo Type { get; set; }
    }
}
