/*
 * Carries an AppId and a DeviceId Guid, both Guid.Empty when unset.
 */
using System;

namespace Eltaria.DataObject.Mobile
{
    public class MobileIntegrityNonceRequest
    {
        public Guid AppId { get; set; }
        public Guid DeviceId { get; set; }
    }
}
