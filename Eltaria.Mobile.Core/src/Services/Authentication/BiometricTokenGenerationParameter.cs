/*
 * Carries a device id and a user email as a plain data pair.
 */
namespace Eltaria.Mobile.Core.Services.Authentication
{
    using System;

    public class BiometricTokenGenerationParameter
    {
        public Guid DeviceId { get; set; }
        public string UserEmail { get; set; }
    }
}
