/*
 * Wraps one DocumentMediaSdo in a read-only response that can only be built through its
 * constructor, which passes true to the base.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Media.Document;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Media.Document;

public class GetDocumentMediaResponse : ControllerResponsePcl
{
    public DocumentMediaSdo Media { get; }

    public GetDocumentMediaResponse(DocumentMediaSdo media) : base(true)
    {
        this.Media = media;
    }
}
