/*
 * Carries the blob URI to request a signature for.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Document
{
	public class DocumentGetSignatureRequest
	{
		public string? BlobUri { get; set; }
	}
}
