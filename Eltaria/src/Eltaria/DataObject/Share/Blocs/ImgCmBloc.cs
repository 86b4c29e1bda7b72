/*
 * Block at position 1 holding one Cm image string; Id has no initializer here.
 */
namespace Eltaria.DataObject.Share.Blocs
{
    public class ImgCmBloc : Bloc
    {
        public override BlocId Id { get; protected set; }

        public override int Position { get; protected set; } = 1;

        public string PostCmImage { get; set; }
    }
}
