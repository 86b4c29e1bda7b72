/*
 * Response carrying the default tone lists as DefaultToneTypeListSdo items; the empty constructor
 * sets nothing.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Cognitive;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.OpenIA;

public class GetDefaultToneTypeIdsResponsePcl : ControllerResponsePcl
{
	public List<DefaultToneTypeListSdo> DefaultTones { get; set; }

	public GetDefaultToneTypeIdsResponsePcl()
	{ }
}
