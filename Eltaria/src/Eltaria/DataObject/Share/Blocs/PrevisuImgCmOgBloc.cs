/*
 * Image preview block at position 8 that combines the Cm and Og child blocks from BlocWithCmOg.
 */
namespace Eltaria.DataObject.Share.Blocs
{
    public class PrevisuImgCmOgBloc : BlocWithCmOg
    {
        public override BlocId Id { get; protected set; } = BlocId.PrevisuImgCmOg;

        public override int Position { get; protected set; } = 8;
    }
}
