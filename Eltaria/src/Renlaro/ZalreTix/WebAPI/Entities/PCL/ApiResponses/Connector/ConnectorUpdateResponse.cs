/*
 * Holds only a response status, without the shared controller response base.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Connector
{
    public class ConnectorUpdateResponse
    {
        public ResponseType Status { get; set; }
    }
}
