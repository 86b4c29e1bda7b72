/*
 * Settings for the outgoing HTTP call of a share: the method, the headers, a body type and a
 * dynamic custom body. IsValid accepts only POST or PUT, matched without regard to case, and only
 * headers whose keys and indexes are all unique. GetHeaders turns the header list into a
 * key-to-value dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.ShareCMS
{
    public class ShareCmsConfigSdo
    {
        public ShareCmsConfigSdo()
        {

        }

        public string HttpMethod { get; set; } = "POST";
        public List<ShareCmsConfigHeaderSdo> Headers { get; set; } = new List<ShareCmsConfigHeaderSdo>();
        public static ShareCmsConfigSdo AddFormNewItem() => new ShareCmsConfigSdo()
        {
            HttpMethod = "POST",
            Headers = new List<ShareCmsConfigHeaderSdo>(),
            BodyType = ShareCmsBodyTypeSdo.Default
        };

        public ShareCmsBodyTypeSdo BodyType { get; set; }
        public dynamic CustomBodyConfig { get; set; }

        public Dictionary<string, string> GetHeaders()
        {
            // ToDictionary throws on a repeated key, so headers should pass IsValidHeaders before
            // this is called.
            return Headers.ToDictionary((it) => it.Key, (it) => it.Value);
        }

        public bool IsValid()
        {
            var httpMethodList = new List<string>() { "POST", "PUT" };
            return IsValidHeaders()
            && httpMethodList.Any(it => it.Equals(HttpMethod, StringComparison.InvariantCultureIgnoreCase));
        }

        public bool IsValidHeaders()
        {

            // With no headers there is nothing to clash, so the result is true.
            if (Headers.Count() > 0)
            {
                // Keys are grouped case-sensitively, so "Accept" and "accept" both pass. The
                // headers (0, "A") and (0, "B") have unique keys but a repeated index, so the
                // result is false.
                if (Headers.GroupBy(it => it.Key).All((it) => it.Count() == 1))
                {
                    return Headers.GroupBy(it => it.Index)
                      .All((it) => it.Count() == 1);
                }
                return false;
            }
            else
            {
                return true;
            }
        }

    }
}
