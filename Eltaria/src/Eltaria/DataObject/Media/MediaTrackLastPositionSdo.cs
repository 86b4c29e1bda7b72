namespace Eltaria.DataObject.Media
{
    using System.Collections.Generic;

    public class MediaTrackLastPositionSdo
    {
        #region Properties

        /// <summary>
        /// Dernière position en seconde sur le player video
        /// </summary>
        public uint LastPosition { get; set; }

        /// <summary>
        /// Liste des portions visionnées en seconde.
        /// La key est la seconde visionnés, la value n'est pas utilisée pour le moment
        /// </summary>
        public Dictionary<string, uint> SeenSeconds { get; set; }

        #endregion Properties
    }
}
