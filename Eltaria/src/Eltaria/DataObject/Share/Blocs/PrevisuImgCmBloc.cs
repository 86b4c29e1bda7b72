/*
 * Image Cm preview block at position 9, inheriting the Cm title, image and description fields.
 */
namespace Eltaria.DataObject.Share.Blocs
{
    public class PrevisuImgCmBloc : BlocWithCm
    {
        public override BlocId Id { get; protected set; } = BlocId.PrevisuImgCm;

        public override int Position { get; protected set; } = 9;
    }
}
