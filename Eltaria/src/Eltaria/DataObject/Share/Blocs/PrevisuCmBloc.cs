/*
 * Cm preview block at position 5, inheriting its title, image and description from BlocWithCm.
 */
namespace Eltaria.DataObject.Share.Blocs
{
    public class PrevisuCmBloc : BlocWithCm
    {
        public override BlocId Id { get; protected set; } = BlocId.PrevisuCm;

        public override int Position { get; protected set; } = 5;
    }
}
