/*
 * Controller response with no fields beyond those of its base.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Diagnostic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Diagnostic
{
    public class DiagnosticResponse :ControllerResponsePcl
    {
    }
}
