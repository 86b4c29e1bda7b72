/*
 * Exposes settable shared iOS extension settings and a device identifier, both read and written
 * through implementers.
 */
using System;
using Eltaria.Mobile.Common.Models.IosExtension;

namespace Eltaria.Mobile.Common.IosExtensionManager
{
    public interface IExtensionManager
    {
        IosExtensionSettings SharedValues { get; set; }
        Guid DeviceId { get; set; }
    }
}
