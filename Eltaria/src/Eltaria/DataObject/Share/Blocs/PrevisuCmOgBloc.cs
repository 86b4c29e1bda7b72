/*
 * Combined Cm and Og preview block at position 7, using the paired blocks from BlocWithCmOg.
 */
namespace Eltaria.DataObject.Share.Blocs
{
    public class PrevisuCmOgBloc : BlocWithCmOg
    {
        public override BlocId Id { get; protected set; } = BlocId.PrevisuCmOg;

        public override int Position { get; protected set; } = 7;
    }
}
