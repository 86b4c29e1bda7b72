using System.ComponentModel;

namespace Eltaria.DataObject.SocialAccount
{
    public enum SocialAccountDeactivationTypeSdo
    {
        /// <summary>
        /// The Descriptions hold the user-facing reason text. Values 3 and 10 to 15 have no
        /// Description.
        /// </summary>
        [Description("Desactivation par un admin ou depuis le back office")]
        Admin = 0,

        [Description("Le réseau social SA est actuellement utilisé dans une autre organisation")]
        CrossOrg = 1,
        
        /// <summary>
        /// Launched from the CronJob WallRequestSocialAccountCleanup
        /// </summary>
        [Description("La chaîne de ce compte social a probablement été supprimé du réseau social, car il n'est plus disponible.")]
        ChannelDeleted = 2,
        
        /// <summary>
        /// Launched from put action when use has unregistered
        /// </summary>
        CompanyOut = 3,
        
        /// <summary>
        /// Launched from put action when use has unregistered
        /// </summary>
        RemoveExternalLogin = 10,

        /// <summary>
        /// Launched from cms
        /// </summary>
        Deactivated = 11,

        /// <summary>
        /// Values 4 to 9 are unused. Anonymized, ExternalLogin and DisconnectProvider are explicit
        /// at 12, 13 and 14.
        /// </summary>
        [Description("Le réseau social SA n'a plus de chaine correspondante sur la plateforme.")]
        Anonymized = 12,

        [Description("Le nom d'utilisateur du réseau social a changé ou la chaîne n'appartient plus à la société")]
        ExternalLogin = 13,

        [Description("Le réseau social SA n'est plus lié au compte Eltaria de l'utilisateur")]
        DisconnectProvider = 14,
        /// <summary>
        /// AddProvider = 15 is the highest value.
        /// </summary>
        AddProvider = 15
    }
}
