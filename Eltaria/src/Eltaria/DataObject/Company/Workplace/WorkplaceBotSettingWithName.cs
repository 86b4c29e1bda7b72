namespace Eltaria.DataObject.Company.Workplace
{
    /// <summary>
    /// Spécifie la configuration d'un groupe Workplace pour le push de contenu d'Offerte
    /// avec le nom de la catégorie Eltaria et du groupe Workplace concernés
    /// </summary>
    public class WorkplaceBotSettingWithName : WorkplaceBotSetting
    {
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public WorkplaceBotSettingWithName()
        {            
        }
        /// <summary>
        /// Constructeur depuis une version plus complète
        /// </summary>
        /// <param name="parent">Version d'où l'on part</param>
        public WorkplaceBotSettingWithName(WorkplaceBotSetting parent) : base(parent)
        {
            // The base constructor copies the category and group ids, and this one adds the
            // creation date and author. Both names stay null until they are filled in separately.
            CreatedAt = parent.CreatedAt;
            CreatedBy = parent.CreatedBy;
        }

        /// <summary>
        /// Nom de la catégorie Eltaria   
        /// </summary>
        public string EltariaCategoryName { get; set; }

        /// <summary>
        /// Nom du groupe Workplace
        /// </summary>
        public string WorkplaceGroupName { get; set; }
    }
}
