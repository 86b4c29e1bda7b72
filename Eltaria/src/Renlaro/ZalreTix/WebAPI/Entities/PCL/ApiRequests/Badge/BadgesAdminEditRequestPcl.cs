using System.Collections.Generic;
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Media;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Badge
{
    /// <summary>
    /// Edits a badge together with its media.
    /// </summary>
    public class BadgesAdminEditRequestPcl
    {
        /// <summary>
        /// Badge à éditer<para/>
        /// </summary>
        /// <remarks>Pour les medias on peut en informer un et le lier via un <see cref="UploaderInfosSdo"/> sur l'un des deux niveau(badge ou criteria)</remarks>
        public BadgeSdoWithCriteria Badge { get; set; }

        /// <summary>
        /// Informations sur les medias à updater/ajouter dans le cas des groupe d'un badge
        /// </summary>
        public IEnumerable<UploaderInfosSdo> UploaderInfos { get; set; }

        /// <summary>
        /// Media linked at the criteria level rather than the badge level.
        /// </summary>
        public IEnumerable<UploaderInfosSdo> CriteriaUploaderInfos { get; set; }
    }
}
