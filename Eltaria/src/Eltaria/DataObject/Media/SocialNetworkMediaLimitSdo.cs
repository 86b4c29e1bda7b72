namespace Eltaria.DataObject.Media
{
    /// <summary>
    /// Limitations sur les médias liés à un SocialNetwork
    /// </summary>
    public class SocialNetworkMediaLimitSdo
    {
        /// <summary>
        /// Parameterless constructor for deserialization. MaxWeight stays 0 until it is set.
        /// </summary>
        public SocialNetworkMediaLimitSdo()
        {
        }

        /// <summary>
        /// maxWeight is a size in bytes.
        /// </summary>
        public SocialNetworkMediaLimitSdo(long maxWeight)
        {
            MaxWeight = maxWeight;
        }

        #region Properties

        /// <summary>
        /// Poid maximum du fichier (en octet)
        /// </summary>
        public long MaxWeight { get; set; }

        #endregion Properties
    }
}
