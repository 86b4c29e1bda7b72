/*
 * Response listing post ids as Guids. The parameterless constructor leaves PostIds null.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Newsletter
{
    public class NewsletterSectionPostsResponsePcl : ControllerResponsePcl
    {   
        public NewsletterSectionPostsResponsePcl()
        {

        }

        public List<Guid> PostIds { get; set; }
    }
}
