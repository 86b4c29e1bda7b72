/*
 * Block at position 12 carrying the result text of a scheduling.
 */
namespace Eltaria.DataObject.Share.Blocs
{
    public class SchedulingResultBloc : Bloc
    {
        public override BlocId Id { get; protected set; } = BlocId.SchedulingResult;

        public override int Position { get; protected set; } = 12;

        public string ResultText { get; set; }
    }
}
