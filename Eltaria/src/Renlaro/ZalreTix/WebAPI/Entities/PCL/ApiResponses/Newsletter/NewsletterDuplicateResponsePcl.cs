/*
 * Returns the Guid of the duplicated newsletter in the shared response.
 */
using System;
using Eltaria.DataObject.Communication.Stats;
using Eltaria.DataObject.Newsletter;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Newsletter
{
    public class NewsletterDuplicateResponsePcl : ControllerResponsePcl
    {
        public Guid DuplicatedNlID { get; set; }
    }
}
