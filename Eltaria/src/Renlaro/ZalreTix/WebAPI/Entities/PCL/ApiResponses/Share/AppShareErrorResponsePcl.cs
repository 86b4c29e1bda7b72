/*
 * Describes a failed app share attempt so the client can react, for example by showing a connect
 * popin; FromErr builds the usual failure case.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Share
{
    public class AppShareErrorResponsePcl : ControllerResponsePcl
    {
        #region properties

        public Guid SharePopinReqId { get; set; }
        public bool ShowPopinConnect { get; set; }
        public bool IsTwitterV1PopinConnect { get; set; }
        public string NetworkType { get; set; }
        public string Scope { get; set; }
        public string Others { get; set; }
        public string Html { get; set; }
        public bool IsPopinCloseToAvoid { get; set; }
        public Guid PotId { get; set; }

        #endregion

        /// <summary>
        /// Returns Success false with the given ids, message and html; the popin flags stay false
        /// and NetworkType, Scope and Others stay null, so callers that need them must set them
        /// afterwards.
        /// </summary>
        public static AppShareErrorResponsePcl FromErr(Guid potId, Guid sharePopinReqId, string message = null, string html = null)
        {
            return new AppShareErrorResponsePcl
            {
                Success = false,
                SharePopinReqId = sharePopinReqId,
                Message = message,
                Html = html,
                PotId = potId,
            };
        }
    }
}
