/*
 * Holds two public string fields, a user context and a user hash, with no logic.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResult
{
    public class UserHeaderInfos
    {
        public string UserContext;

        public string UserHash;
    }
}
