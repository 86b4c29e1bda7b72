// Stands in for the Signal protocol library's SessionStore (libsignal.state): the app implements it.
using System.Collections.Generic;

namespace libsignal.state
{
    public interface SessionStore
    {
        SessionRecord LoadSession(SignalProtocolAddress address);

        List<uint> GetSubDeviceSessions(string name);

        void StoreSession(SignalProtocolAddress address, SessionRecord record);

        bool ContainsSession(SignalProtocolAddress address);

        void DeleteSession(SignalProtocolAddress address);

        void DeleteAllSessions(string name);
    }
}
