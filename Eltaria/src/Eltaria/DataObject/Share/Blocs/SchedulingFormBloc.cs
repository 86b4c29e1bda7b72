/*
 * Scheduling form block at position 13 with a nullable date and time, which is null when none is
 * set, and a comment.
 */
using System;

namespace Eltaria.DataObject.Share.Blocs
{
    public class SchedulingFormBloc : Bloc
    {
        public override BlocId Id { get; protected set; } = BlocId.SchedulingForm;

        public override int Position { get; protected set; } = 13;

        public DateTime? SchedulingDatetime { get; set; }

        public string SchedulingComment { get; set; }
    }
}
