using System;

namespace Eltaria.DataObject.Post.MyContent
{
    /// <summary>
    /// Post enrichi de certaines informations pour la fonctionnalité MyContent.
    /// </summary>
    public class MyContentPostSdo
    {
        #region Properties

        /// <summary>
        /// The underlying post; the other members add MyContent-specific details to it.
        /// </summary>
        public EltariaPostSdo Post { get; set; }

	    /// <summary>
	    /// Date used to display the post in MyContent.
	    /// </summary>
	    public DateTime DisplayDate { get; set; }

	    public PostSocStateSdo State { get; set; }

		/// <summary>
		/// Defaults to an empty string rather than null, so callers can use it without a null
		/// check.
		/// </summary>
		public string Reason { get; set; } = string.Empty;

        #endregion
    }
}
