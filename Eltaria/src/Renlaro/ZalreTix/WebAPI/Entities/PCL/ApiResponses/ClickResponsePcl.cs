/*
 * Carries an optional point count back inside a controller response.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses
{
    public class ClickResponsePcl : ControllerResponsePcl
    {
        public int? Points { get; set; }
    }
}
