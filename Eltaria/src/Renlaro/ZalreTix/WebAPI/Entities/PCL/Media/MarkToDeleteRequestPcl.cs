/*
 * Request naming a media item and a group to mark for deletion.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class MarkToDeleteRequestPcl
    {
        public Guid MediaId { get; set; }
        public Guid GroupId { get; set; }
    }
}
