using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Post;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts
{
    #region PostListResponsePcl
    /// <summary>
    /// ContinuationToken is null when no further page exists.
    /// </summary>
    public class PostListResponsePcl : ControllerResponsePcl
    {
        public IList<EltariaPostSdo> Posts { get; set; }
        /*Token utilisé pour paginer les résultats. Présent uniquement pour Azure*/
        public string ContinuationToken { get; set; }
    }
    #endregion
}
