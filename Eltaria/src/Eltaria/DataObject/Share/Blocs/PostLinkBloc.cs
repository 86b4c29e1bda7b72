/*
 * Block at position 3 holding the post link and two flags, one for showing the link and one for
 * showing an editable version.
 */
namespace Eltaria.DataObject.Share.Blocs
{
    public class PostLinkBloc : Bloc
    {
        public override BlocId Id { get; protected set; } = BlocId.PostLink;

        public override int Position { get; protected set; } = 3;

        public bool IsLinkShown { get; set; }

        public bool IsEditableLinkShown { get; set; }

        public string PostLink { get; set; }
    }
}
