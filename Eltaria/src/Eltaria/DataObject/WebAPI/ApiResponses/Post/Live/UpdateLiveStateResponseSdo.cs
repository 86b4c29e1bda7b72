/*
 * Response for a live state update, returning stream details and a provider name with the base
 * result.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.Live
{
    /// <summary>
    /// Its only constructor takes s and m, so no instance exists without both. LiveStreamInfos is
    /// typed object, so readers must cast it to the expected shape.
    /// </summary>
    public class UpdateLiveStateResponseSdo : ControllerResponsePcl
    {
        //--------------------------------------------------------------------
        //-      Constructors
        //--------------------------------------------------------------------
        public UpdateLiveStateResponseSdo(bool s, string m) : base(s, m)
        { }


        //--------------------------------------------------------------------
        //-      properties
        //--------------------------------------------------------------------
        public object LiveStreamInfos { get; set; }
        public string ProviderName { get; set; }
    }
}
