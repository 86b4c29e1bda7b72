using System;
using System.Collections.Generic;

namespace Eltaria.Mobile.Common.Helpers
{
    /// <summary>
    /// The values a web page of the app (poll, document library, requests, video player) is
    /// started with, in order, each with its kind so the page receives it as such: the access
    /// token and its expiry first, then the folder or request to open when there is one.
    /// </summary>
    public static class WebViewHelper
    {
        public enum ObjectType
        {
            String,
            Guid
        }

        public static List<Tuple<ObjectType, string>> GetWebViewParams(string accessToken, string expires, Guid? FolderId = null, Guid? requestId = null)
        {
            var parameters = new List<Tuple<ObjectType, string>>
            {
                Tuple.Create(ObjectType.String, accessToken),
                Tuple.Create(ObjectType.String, expires)
            };

            if (FolderId.HasValue)
                parameters.Add(Tuple.Create(ObjectType.Guid, FolderId.Value.ToString()));

            if (requestId.HasValue)
                parameters.Add(Tuple.Create(ObjectType.Guid, requestId.Value.ToString()));

            return parameters;
        }
    }
}
