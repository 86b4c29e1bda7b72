/*
 * States of a share in the queue, explicitly numbered; CanceledReallocated stays at 3 although it
 * is obsolete.
 */
using System;
namespace Eltaria.DataObject.Post
{
    public enum ShareAddToQueueStateSdo
    {
        None = 0,
        Queued = 1,
        Canceled = 2,
        [Obsolete("suite ajout de DailyLimit dans AddToQueue, on ne realloue plus un slot 'cancel' mais on regarde les slots programmés vs les PostSchedule = Queued")]
        CanceledReallocated = 3
    }
}
