/*
 * Validation input for a post: the Required PostId plus optional channel and category Guid lists
 * and publication details, each left null when omitted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.Post;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Ugc
{
    public class ValidateUgcRequest
    {
        [Required]
        public Guid PostId { get; set; }

        public List<Guid> ChannelIdsList { get; set; }

        public List<Guid> CategorieIdsList { get; set; }

        public PostPublicationInfosSdo PublicationInfos { get; set; }
    }
}
