/*
 * Wraps a filtered newsletter list, which may be null, in the shared controller response for list
 * views.
 */
using Eltaria.DataObject.Communication.Stats;
using Eltaria.DataObject.Newsletter;
using Eltaria.DataObject.Newsletter.Lists;
using Eltaria.DataObject.PermissionScope;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Newsletter
{
    public class NewsletterListResponsePcl : ControllerResponsePcl
    {
        public NewsletterListResponsePcl() { }
        public NewsletterFilteredListSdo? NewsletterFilteredItems { get; set; }
    }
}
