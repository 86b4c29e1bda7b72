/*
 * Identifies a mobile operating system by a Guid and a display name.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.MobilesUpdate
{
    public class MobileOs
    {
        public Guid Id { get; set; }
        
        public string Name { get; set; }
    }
}
