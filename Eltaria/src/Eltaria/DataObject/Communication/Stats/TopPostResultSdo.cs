/*
 * Holds the first, second and third top posts, each paired with its action count.
 */
namespace Eltaria.DataObject.Communication.Stats
{
    public class TopPostResultSdo
    {
	    #region Properties
        public TopPostSdo BestPost { get; set; }
        public TopPostSdo SecondPost { get; set; }
        public TopPostSdo ThirdPost { get; set; }
	    #endregion
    }
}
