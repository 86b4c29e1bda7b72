using System;
using System.Collections.Generic;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common.Services;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Only an exact EltariaApiException adds "ApiError"; subclasses and null take the plain
        /// path. A dictionary passed in by the caller is modified, and Add throws if it already has
        /// "ApiError".
        /// </summary>
        public static void Log(this Exception exception, Dictionary<string, string> additionnalInfos = null)
        {
            if (exception?.GetType() == typeof(EltariaApiException))
            {
                var ex = exception as EltariaApiException;
                if (ex == null)
                    return;

                if (additionnalInfos == null)
                    additionnalInfos = new Dictionary<string, string>();

                additionnalInfos.Add("ApiError", ex.ApiError.ToString());
                AppLogger.Instance.TrackException(exception, additionnalInfos);
            }
            else
            {
                AppLogger.Instance.TrackException(exception, additionnalInfos);
            }
        }
    }
}
