/*
 * Pairs a biometric identifier with the user email it belongs to.
 */
using System;

namespace Eltaria.Mobile.Core.CrossPlugins.Biometrics
{
    public class StoredBiometricsInfos
    {
        public Guid BiometricId { get; set; }

        public string UserEmail { get; set; }
    }
}
