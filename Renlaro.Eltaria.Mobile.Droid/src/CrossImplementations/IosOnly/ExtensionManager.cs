/*
 * Implements IExtensionManager with SharedValues and DeviceId as plain settable properties and no
 * further logic.
 */
using System;
using Eltaria.Mobile.Common.IosExtensionManager;
using Eltaria.Mobile.Common.Models.IosExtension;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.IosOnly
{
    class ExtensionManager : IExtensionManager
    {
        public IosExtensionSettings SharedValues { get; set; }
        public Guid DeviceId { get; set; }
    }
}
