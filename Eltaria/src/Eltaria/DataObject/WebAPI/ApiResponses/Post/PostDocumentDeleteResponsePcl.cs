/*
 * Standalone result carrying just a success flag, not a controller response subclass.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.Post
{
    public class PostDocumentDeleteResponsePcl
    {
        public bool Success { get; set; }
    }
}
