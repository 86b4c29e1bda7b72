/*
 * One HTTP header entry for a share configuration. Its Index and Key must each be unique within
 * ShareCmsConfigSdo.IsValidHeaders.
 */
using System;

namespace Eltaria.DataObject.ShareCMS
{
    public class ShareCmsConfigHeaderSdo
    {
        public ShareCmsConfigHeaderSdo()
        {

        }

        public ShareCmsConfigHeaderSdo(int i, string k, string v)
        {
            Index = i;
            Key = k;
            Value = v;
        }

        public int Index { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
