using System.ComponentModel;

namespace Eltaria.DataObject.Share.Video
{
    public enum WorkerVideoShareStateSdo
    {
        /// <summary>
        /// 1er statut qu'un share de vidéo prend à la création
        /// et en attente du cron qui le prend en charge
        /// </summary>
        [Description("Mail attente")]
        Planned,

        /// <summary>
        /// Dès qu'un statut effectif est atteint par un post, il passe en statut Processing
        /// (donc plus jamais replanifié = ne plus rejouer les tâches du cron)
        /// </summary>
        [Description("Mail en charge envoi")]
        Processing,

        /// <summary>
        /// The states run in order: Planned 0, Processing 1, Uploading 2, Indexing 3, Shared 4,
        /// Error 5, Canceled 6. The numbers written inside the member comments count from 1, so
        /// they are one higher than the real values.
        /// </summary>
        [Description("Mail en envoi")]
        Uploading,

        [Description("En attente indexation")]
        Indexing,

        /// <summary>
        /// 5 le statut shared marque la fin de l'envoi pour tous les comptes sociaux destinataire 
        /// indexation effective de chacun des posts sociaux
        /// </summary>
        [Description("Mail envoyé")]
        Shared,

        /// <summary>
        /// 6 à la fin du cron en Error si la commande node.js standalone a échoué
        /// ::: remplace actuellement le passage  à Uploaded si succès
        /// </summary>
        [Description("Mail en erreur")]
        Error,

        /// <summary>
        /// 7 à la fin du cron en Error si la commande node.js standalone a échoué
        /// </summary>
        [Description("Mail annulé")]
        Canceled
    }

}
