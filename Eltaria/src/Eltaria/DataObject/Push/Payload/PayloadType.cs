/*
 * Push payload kinds, marked [Flags]; Update is 0 and Count 1.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    [Flags]
    public enum PayloadType
    {
        Update,
        Count
    }
}
