namespace Eltaria.DataObject.WebAPI.Media
{
    /// <summary>
    /// Représentation des couleurs dominantes d'un media
    /// </summary>
    public class MediaDominantColorInfo {

        /// <summary>
        /// Couleurs dominante du media en hexacodécimal
        /// </summary>
        public string DominantColor { get; set; }
        /// <summary>
        /// Couleurs contraste de la dominante du media en hexacodécimal
        /// </summary>
        public string ContrastedColor { get; set; }
    }
}
