namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.MediaEmbed
{
    /// <summary>
    /// Requete de changement de status d'activation d'un élément
    /// </summary>
    public class ChangeActivationRequestPcl
    {
        /// <summary>
        /// La nouvelle valeur correspondant au state actif
        /// </summary>
        public bool NewValue { get; set; }
    }
}
