/*
 * Yammer block at position 11 holding the groups as two strings, one for a select and one for
 * text.
 */
namespace Eltaria.DataObject.Share.Blocs
{
    public class YammerBloc : Bloc
    {
        public override BlocId Id { get; protected set; } = BlocId.Yammer;

        public override int Position { get; protected set; } = 11;

        public string YammerGroupsForSelect { get; set; }

        public string YammerGroupsForText { get; set; }
    }
}
