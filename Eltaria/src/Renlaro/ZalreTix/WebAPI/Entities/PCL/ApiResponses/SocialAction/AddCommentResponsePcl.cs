/*
 * Returns the new comment id and a BadTermsHtml string for the client.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.SocialAction
{
    public class AddCommentResponsePcl : ControllerResponsePcl
    {
        public Guid Id { get; set; }

        public string BadTermsHtml { get; set; }
    }
}
