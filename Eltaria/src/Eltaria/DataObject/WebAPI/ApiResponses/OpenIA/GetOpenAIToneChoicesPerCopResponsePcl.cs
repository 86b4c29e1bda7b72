/*
 * One page of EltariaAIToneChoicesSdo entries plus the PagingItemSdo paging details, on top of
 * ControllerResponsePcl's inherited fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Cognitive;
using System.Collections.Generic;
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.WebAPI.ApiResponses.OpenIA;

public class GetOpenAIToneChoicesPerCopResponsePcl : ControllerResponsePcl
{
	public List<EltariaAIToneChoicesSdo> PaginatedList { get; set; }
	public PagingItemSdo PagingInfos { get; set; }
	public GetOpenAIToneChoicesPerCopResponsePcl()
	{ }
}
