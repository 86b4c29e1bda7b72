namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Kudos
{
    /// <summary>
    /// Requete de changement d'état d'activation Kudos
    /// </summary>
    public class EnableKudosRequestPcl
    {
        /// <summary>
        /// Toggle<para/>allumé or not
        /// </summary>
        public bool Enable { get; set; }
    }
}
