/*
 * Block at position 14, the highest position among these blocks, with no fields beyond Id and
 * Position.
 */
namespace Eltaria.DataObject.Share.Blocs
{
    public class ShareTargetAccountBloc : Bloc
    {
        public override BlocId Id { get; protected set; } = BlocId.ShareTargetAccount;

        public override int Position { get; protected set; } = 14;
    }
}
