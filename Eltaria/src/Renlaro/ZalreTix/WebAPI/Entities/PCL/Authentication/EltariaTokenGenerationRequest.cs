/*
 * Requests a token for one device, identified by a Guid.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class EltariaTokenGenerationRequest
    {
        public Guid DeviceId { get; set; }
    }
}
