using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Post.PostSoc
{
    /// <summary>
    /// Contient les existingpostsdto necessaires a l'affichage des banners sur les interfaces de modif des posts psc
    /// = chaque bannière à le pscid qui lui est associée pour effectuer les redirections lorsqu'on clique sur dupliquer, éditer ou stats
    /// </summary>
    public class ExistingPostsSdo
    {
        /// <summary>
        /// Starts as an empty list, so the counts below return 0 when nothing has been added.
        /// </summary>
        public List<Tuple<Guid, PostSocStateSdo>> ExistingPostsInfos { get; set; } = new List<Tuple<Guid, PostSocStateSdo>>();

        /// <summary>
        /// Counts only entries in the published state.
        /// </summary>
        public int GetNbActivePosts()
        {
            return ExistingPostsInfos.Count(item => item.Item2 == PostSocStateSdo.published);
        }

        /// <summary>
        /// Counts only entries in the refused state.
        /// </summary>
        public int GetNbRefusedPosts()
        {
            return ExistingPostsInfos.Count(item => item.Item2 == PostSocStateSdo.refused);
        }
    }
}
