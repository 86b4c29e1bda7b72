namespace Eltaria.DataObject.Communication.Stats
{
    /// <summary>
    /// Fonctinnalité "post les + performant" du menu Infos clés (dashboard email).
    /// </summary>
    public class TopPostSdo
    {
	    #region Properties
        public Post.EltariaPostSdo Post { get; set; }
        /// <summary>
        /// The count of actions used to rank this post.
        /// </summary>
        public int NbAction { get; set; }
	    #endregion
    }
}
