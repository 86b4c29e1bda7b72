/*
 * Tells a client, through one boolean flag, whether the newsletter dashboard has any entry.
 */
using Eltaria.DataObject.Communication.Stats;
using Eltaria.DataObject.Newsletter;
using Eltaria.DataObject.PermissionScope;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Newsletter
{
    public class NewsletterDashboardResponsePcl : ControllerResponsePcl
    {
        public NewsletterDashboardResponsePcl() { }
        public bool HasEntry { get; set; }
    }
}
