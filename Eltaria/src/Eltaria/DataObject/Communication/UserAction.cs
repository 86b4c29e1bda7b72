/*
 * One user's outcome for a mail: user and address strings, plus sent, opened and clicked flags.
 */
using System;

namespace Eltaria.DataObject.Communication
{
    public class UserAction
    {
        public String User { get; set; }
        public String Mail { get; set; }

        public bool Clicked { get; set; }
        public bool Opened { get; set; }
        public bool Sent { get; set; }
    }
}
