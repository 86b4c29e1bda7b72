/*
 * Calendar response holding a list of PostsCalendarCellDataSdo cells. Its constructors forward to
 * the base overloads and leave Items null.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.Calendar;

public class PostsCalendarResponseSdo : ControllerResponsePcl
{
	public PostsCalendarResponseSdo() { }

	public PostsCalendarResponseSdo(bool s)
		: base(s) { }

	public PostsCalendarResponseSdo(bool s, string m)
		: base(s, m) { }

	public List<PostsCalendarCellDataSdo> Items { get; set; }
}
