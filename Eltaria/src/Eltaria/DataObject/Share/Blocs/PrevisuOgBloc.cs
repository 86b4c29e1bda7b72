/*
 * Og preview block at position 6, inheriting the Og title, image and description fields.
 */
namespace Eltaria.DataObject.Share.Blocs
{
    public class PrevisuOgBloc : BlocWithOg
    {
        public override BlocId Id { get; protected set; } = BlocId.PrevisuOg;

        public override int Position { get; protected set; } = 6;
    }
}
