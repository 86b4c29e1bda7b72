using Eltaria.DataObject.ActionType;
using Eltaria.DataObject.Media;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.ActionCustom
{
    /// <summary>
    /// Requête de base pour l'initialisation d'une édition<para/>
    /// </summary>
    public class ActionCustomAdminEditRequestPcl
    {
        /// <summary>
        /// Action type Custom en cours de modification<para/>
        /// </summary>
        /// <remarks>Pour l'image il faut passer par l'objet image en <see cref="UploaderInfos"/></remarks>
        public ActionTypeCustomAdminSdo ActionCustom { get; set; }
        /// <summary>
        /// Image évetuellement associé a l'action type Custom
        /// </summary>
        public UploaderInfosSdo UploaderInfos { get; set; }
    }
}
