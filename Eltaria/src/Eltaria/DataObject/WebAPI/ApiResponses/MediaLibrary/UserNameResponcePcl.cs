/*
 * Controller response returning a single user name string.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary
{
    public class UserNameResponcePcl : ControllerResponsePcl
    {
        public string Username { get; set; }
    }
}
