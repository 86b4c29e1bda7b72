// Stands in for the Signal protocol library's SessionRecord (libsignal.state): the current session
// state with a peer and the ones it replaced, serialized as a RecordStructure.
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;

namespace libsignal.state
{
    public class SessionRecord
    {
        private const int ArchivedStatesMaxLength = 40;

        internal RecordStructure Structure { get; }

        public SessionRecord()
        {
            Structure = new RecordStructure();
        }

        public SessionRecord(byte[] serialized)
        {
            Structure = RecordStructure.Parser.ParseFrom(serialized);
        }

        internal SessionStructure State => Structure.CurrentSession;

        /// <summary>
        /// The current state first, then the archived ones.
        /// </summary>
        internal List<SessionStructure> States
            => (State == null ? Enumerable.Empty<SessionStructure>() : new[] { State }).Concat(Structure.PreviousSessions).ToList();

        /// <summary>
        /// Makes state the current one in place of replaced (if any); the former current one is archived.
        /// </summary>
        internal void Promote(SessionStructure state, SessionStructure replaced)
        {
            if (replaced != null && ReferenceEquals(replaced, State))
            {
                Structure.CurrentSession = null;
            }
            else if (replaced != null)
            {
                Structure.PreviousSessions.Remove(replaced);
            }

            if (State != null)
            {
                Structure.PreviousSessions.Insert(0, State);
            }

            while (Structure.PreviousSessions.Count > ArchivedStatesMaxLength)
            {
                Structure.PreviousSessions.RemoveAt(Structure.PreviousSessions.Count - 1);
            }

            Structure.CurrentSession = state;
        }

        public byte[] serialize() => Structure.ToByteArray();
    }
}
