using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class ControllerResponsePclExtensions
    {
        /// <summary>
        /// A web API answer reports its own success.
        /// </summary>
        public static bool IsSuccess(this ControllerResponsePcl response)
        {
            return response.Success;
        }
    }
}
