/*
 * Wraps the answers produced by a prognostic request in the shared controller response shape, next
 * to its success and message fields.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Prognostic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Prognostic
{
    public class PrognosticateResponsePcl : ControllerResponsePcl
    {
        public List<PrognosticAnswerSdo> Answers { get; set; }
    }
}
