/*
 * Type tests on untyped objects: whether a value is a string array, and whether a web API response
 * counts as successful.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResult;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class ObjectExtensions
    {
        public static bool IsStringArray(this object value)
        {
            var type = value.GetType();
            return type.IsArray && typeof(string) == type.GetElementType();
        }

        public static bool IsSuccess(this object webApiResponse)
        {
            if (webApiResponse is ControllerResponsePcl)
            {
                return (webApiResponse as ControllerResponsePcl)?.IsSuccess() ?? false;
            }

            // Any object that is neither a ControllerResponsePcl nor a Result, null included,
            // counts as success.
            return (webApiResponse as Result)?.Succeeded ?? true;
        }

        public static bool IsNotSuccess(this object webApiResponse)
        {
            return !webApiResponse.IsSuccess();
        }
    }
}
