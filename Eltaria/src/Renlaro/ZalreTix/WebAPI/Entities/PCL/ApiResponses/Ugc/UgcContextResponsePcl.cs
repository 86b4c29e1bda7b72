/*
 * Returns the mobile video embed upload contexts for Ugc screens; the bool constructor hands its
 * flag to the base constructor and leaves the list null.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.Common.LinkAndContent.Media.Video;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.Company.CopSettings.Enums;
using Eltaria.DataObject.Media.Embed;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Ugc
{
    public class UgcContextResponsePcl : ControllerResponsePcl
    {
        public UgcContextResponsePcl() { }

        public UgcContextResponsePcl(bool success) : base(success) {}

        public List<MobileMainVideoEmbedUploadContextSdo> MediaEmbedUploadContexts { get; set; }
    }
}
