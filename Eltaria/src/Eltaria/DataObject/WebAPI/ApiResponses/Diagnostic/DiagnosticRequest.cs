/*
 * Wrapper around one DiagInfos diagnostic object, placed among the response types.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.Diagnostic
{
    public class DiagnosticRequest
    {
        public Eltaria.DataObject.Diagnostic.DiagInfos  Diagnostic { get; set; }
    }
}
