namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Invitation
{
    /// <summary>
    /// Requête de test d'une clé d'invitation
    /// </summary>
    public class CheckRequest
    {
        /// <summary>
        /// La valeur de la clé
        /// </summary>
        public string Key { get; set; }
    }
}
