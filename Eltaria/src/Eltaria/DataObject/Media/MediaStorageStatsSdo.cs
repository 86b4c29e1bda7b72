namespace Eltaria.DataObject.Media
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;

    /// <summary>
    /// Statistiques sur le stockage des médias
    /// </summary>
    public class MediaStorageStatsSdo
    {
        #region Properties

        public Guid CopId { get; set; }

        /// <summary>
        /// Date de la stat
        /// </summary>
        [JsonProperty("Date")]
        public long DateAsTimestamp
        {
            // Date is always read as UTC here, so a local DateTime would be shifted by its offset.
            // Example: 1970-01-02 00:00 UTC gives 86400.
            get => new DateTimeOffset(Date).ToUnixTimeSeconds();
            set
            {
                // Rebuilds Date from Unix seconds as UTC, so a value written and read back keeps
                // whole seconds only and loses milliseconds.
                var dt = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
                dt = dt.AddSeconds(value);
                Date = dt;
            }
        }

        /// <summary>
        /// Only the Unix timestamp is serialized under the name "Date", so Date must not be written
        /// out twice.
        /// </summary>
        [JsonIgnore]
        public System.DateTime Date { get; set; } = System.DateTime.UtcNow;

        /// <summary>
        /// Taille de l'objet en bytes
        /// </summary>
        public ulong FileSize { get; set; }

        /// <summary>
        /// Indique si le fichier a été téléchargé depuis le lecteur de médias
        /// </summary>
        public bool IsFromMediaDrive { get; set; }

        /// <summary>
        /// Identifiant du média
        /// </summary>
        public Guid MedId { get; set; }

        /// <summary>
        /// Folder id // (Null si via api avec seulement le MahId)
        /// </summary>
        public Guid? MediaLibFolderId { get; set; }

        /// <summary>
        /// Type de l'action
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public MediaStorageStatActionTypeSdo MediaStorageStatActionType { get; set; } = MediaStorageStatActionTypeSdo.Create;

        /// <summary>
        /// Type de média
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public MediaTypeSdo MediaType { get; set; }

        /// <summary>
        /// Nom du rendition
        /// </summary>
        public string SubRenditionIdentifier { get; set; }

        /// <summary>
        /// Nullable, unlike MediaStatsSdo, so storage stats can be recorded without a user.
        /// </summary>
        public Guid? UsrId { get; set; }

        #endregion Properties
    }
}
