/*
 * Block at position 10 carrying a list of created content descriptions, which stays null until
 * assigned.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Share.Blocs
{
    public class MultiDescBloc : Bloc
    {
        public override BlocId Id { get; protected set; } = BlocId.MultiDesc;

        public override int Position { get; protected set; } = 10;

        public List<CreatedContentDescriptionSdo> DescriptionList { get; set; }
    }
}
