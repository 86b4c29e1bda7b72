using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.Media;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Kudos
{
    /// <summary>
    /// Classe de request de Kudos en Edit<para/>
    /// </summary>
    public class KudosEditRequestPcl
    {
        /// <summary>
        /// Infos du Kudos <para/>
        /// </summary>
        public KudosSdo Kudo { get; set; }

        /// <summary>
        /// La liste des cartouches.
        /// </summary>
        public UploaderInfosSdo[] UploaderInfos { get; set; }

        /// <summary>
        /// La liste des catégories liées au kudos.
        /// </summary>
        public string AddedCategory { get; set; }
    }
}
