namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Invitation
{
    /// <summary>
    /// Requête de validation d'une clé d'invitation
    /// </summary>
    public class ValidateRequest
    {
        /// <summary>
        /// La valeur de la clé
        /// </summary>
        public string Key { get; set; }
    }
}
