/*
 * Pairs a share configuration's ScsId with its display name.
 */
using System;

namespace Eltaria.DataObject.ShareCMS
{
    public class FrontShareCmsNameSdo
    {
        public FrontShareCmsNameSdo()
        {

        }

        public Guid ScsId { get; set; }
        public string Name { get; set; }
    }
}
