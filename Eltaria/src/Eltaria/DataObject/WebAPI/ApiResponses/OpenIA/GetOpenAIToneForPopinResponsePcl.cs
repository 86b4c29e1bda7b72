/*
 * Response carrying every EltariaAITonePromptDisplaySdo in AllTone; the empty constructor sets
 * nothing.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Cognitive;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.OpenIA;

public class GetOpenAIToneForPopinResponsePcl : ControllerResponsePcl
{
    public List<EltariaAITonePromptDisplaySdo> AllTone { get; set; }

    public GetOpenAIToneForPopinResponsePcl()
    { }
}
