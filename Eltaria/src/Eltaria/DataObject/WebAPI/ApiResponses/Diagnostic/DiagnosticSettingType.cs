/*
 * Three values, numbered by position: Default is 0, BlobTry 1, UrlTry 2.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.Diagnostic
{
    public enum DiagnosticSettingType
    {
        Default,
        BlobTry,
        UrlTry
    }
}
