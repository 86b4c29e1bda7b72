/*
 * Telemetry contract for setting a user id and tracking named events or exceptions, each with
 * optional string properties that default to null.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.Mobile.Common.Services
{
    public interface IAppCenterClient
    {
        void SetUserId(Guid userId);
        void TrackEvent(string eventName, IDictionary<string, string> properties = null);
        void TrackError(Exception exception, IDictionary<string, string> properties = null);
    }
}
