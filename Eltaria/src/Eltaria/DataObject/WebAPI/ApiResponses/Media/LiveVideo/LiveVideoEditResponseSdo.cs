/*
 * Result of editing a live video: a readiness flag, a status text, an embed URL and an untyped
 * LiveStreamInfos object. The bool constructor forwards its flag to the base.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Media.LiveVideo;

public class LiveVideoEditResponseSdo : ControllerResponsePcl
{
	public LiveVideoEditResponseSdo() { }

	public LiveVideoEditResponseSdo(bool s)
		: base(s) { }

	public bool LiveIsReady { get; set; }
	public string LiveStatus { get; set; }
	public string EmbedUrl { get; set; }
	public object LiveStreamInfos { get; set; }
}
