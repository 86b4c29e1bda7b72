namespace Eltaria.DataObject.Company.Workplace
{
    /// <summary>
    /// Spécifie la configuration d'un groupe Workplace pour le push de contenu d'Offerte
    /// </summary>
    public class WorkplaceBotSetting : WorkplaceBotSettingLight
    {
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public WorkplaceBotSetting()
        {            
        }
        /// <summary>
        /// Constructeur depuis une version plus light
        /// </summary>
        /// <param name="parent">Version d'où l'on part</param>
        public WorkplaceBotSetting(WorkplaceBotSettingLight parent)
        {
            // Copies only the category and group ids from the light version. CreatedAt stays
            // DateTime.MinValue and CreatedBy stays Guid.Empty until set. parent must not be null.
            EltariaCategoryId = parent.EltariaCategoryId;
            WorkplaceGroupId = parent.WorkplaceGroupId;
        }

        /// <summary>
        /// Date et Heure de création de cette configuration
        /// </summary>
        public System.DateTime CreatedAt { get; set; }

        /// <summary>
        /// Identifiant de l'utilisateur de Eltaria créateur de la configuration
        /// </summary>
        public System.Guid CreatedBy { get; set; }
    }
}
