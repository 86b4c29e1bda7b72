namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialNetworksConnection
{
    /// <summary>
    /// Classe permettant de renseigner les informations
    /// d'un réseau social
    /// </summary>
    [System.Obsolete("Utiliser ProviderConnectionRequest et AuthenticationController")]
    public class SocialAddRemoveConnectionInfos
    {
        /// <summary>
        /// Décrit par une solution d'authentification
        /// 
        /// Yammer
        /// Twitter
        /// Google- hors cadre de la demande
        /// Facebook
        /// LinkedIn
        /// 
        /// Vk
        /// OpenIdSwitcher
        /// </summary>
        public string Provider { get; set; }

        /// <summary>
        /// Code retourné par le SocialNetwork,
        /// permettant d'échanger le Token d'accès.
        /// </summary>
        public string OAuthCode { get; set; }

        /// <summary>
        /// Code retourné par Twitter,
        /// permettant deau final, d'échanger le Token d'accès.
        /// </summary>
        public string OAuthVerifierCode { get; set; }

        /// <summary>
        /// Token permettant d'accéder
        /// aux données de l'utilisateur.
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// Pour les redirections
        /// </summary>
        public string CallbackUrl { get; set; }

        /// <summary>
        /// SSOSuc-5782
        /// IsManagedAccount = true la création du compte ne doit pas réussir
        /// Très probablement une règle Mail avec ND
        /// Applies for yammer
        /// </summary>
        public bool IsManagedAccount { get; set; }
    }
}
