using System;

namespace Eltaria.DataObject.Content.Tiles
{
    /// <summary>
    /// Texts shown on a tile.
    /// </summary>
    public class ContentTileTextsSdo
    {
        /// <summary>
        /// nom du profil d'origine du contenu (user ds un post réseau, ou defaultPostName d'une cible dans un post clé en main
        /// </summary>
        public string HeaderName { get; set; }

        public string Title { get; set; }

        public string Body { get; set; }

        [Obsolete("en attente de suppression, pour pas tout casser tout de suite")]
        public string Content
        {
            // Falls back to Body when Title is null or empty.
            get { return !string.IsNullOrEmpty(Title) ? Title : Body; }
            // The value is ignored; the setter only exists so that serializers and tools do not
            // fail.
            set { } // to prevent crash on swagger (http://localhost:30654/swagger/index.html)
        }
    }

    /// <summary>
    /// Text variant that also carries a call-to-action label.
    /// </summary>
    public class ContentTileTextsWithButtonSdo : ContentTileTextsSdo
    {
        /// <summary>
        /// boutton ctaText comming from an external post 
        /// </summary>
        public string ButtonText { get; set; }
    }
}
