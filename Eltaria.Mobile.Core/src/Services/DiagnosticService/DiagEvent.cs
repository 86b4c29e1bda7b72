/*
 * Wraps one read-only text value as event arguments for diagnostic events.
 */
using System;

using Newtonsoft.Json;

namespace Eltaria.Mobile.Core.Services.DiagnosticService {
    public class DiagEvent : EventArgs {
        public DiagEvent(string info) {
            Info = info;
        }

        public readonly string Info;
    }
}
