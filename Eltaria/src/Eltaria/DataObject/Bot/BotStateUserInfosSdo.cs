/*
 * Holds user and company details kept in bot state: ids, network permalink, culture, admin flag,
 * device name and whether it is a mobile device, display and personal names, and email.
 */
using System;

namespace Eltaria.DataObject.Bot
{
    public class BotStateUserInfosSdo
    {        
        public Guid UsrId { get; set; }
        public Guid CopId { get; set; }
        public string CopNetworkPermalink { get; set; }        
        public string Culture { get; set; }        
        public bool IsAdmin { get; set; }
        public string DeviceName { get; set; }
        public bool IsMobileDeviceName { get; set; }
        public string UsrDisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
    }
}
