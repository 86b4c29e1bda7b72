using System;

namespace Eltaria.DataObject.Mobile
{
    /// <summary>
    /// Summary of one processed upload; the three counters feed NbTreats.
    /// </summary>
    public class CodeUploaderResultSdo
    {
        /// <summary>
        /// Indiquer si le fichier a été traiter correctement
        /// false si erreur de format, colonnes commencant par \r, colonnes manquantes ou données incorrects dans une colonnes.
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Nom du fichier à upload
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Nombre de ligne ajouter à la base de donnée.
        /// </summary>
        public int NbAdd { get; set; }

        /// <summary>
        /// Nombre de ligne mise à jour à la base de donnée.
        /// </summary>
        public int NbUpdates { get; set; }

        /// <summary>
        /// Nobmre de ligne avec erreurs.
        /// </summary>
        public int NbErrors { get; set; }

        /// <summary>
        /// Nombre de ligne traiter c'est à dire ajouter + mise à jour + ligne en erreurs.
        /// </summary>
        public int NbTreats => NbAdd + NbUpdates + NbErrors;

        /// <summary>
        /// L'id de la ligne de table UploadHistory
        /// </summary>
        public Guid FileHisotryId { get; set; }
    }
}
