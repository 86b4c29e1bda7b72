/*
 * One calendar cell of posts, holding its Day, a Total count, and the items loaded so far, which
 * can be fewer than Total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.Calendar;

public class PostsCalendarCellDataSdo
{
	public PostsCalendarCellDataSdo() { }

	public PostsCalendarCellDataSdo(
		DateTime itemOrFacetUtcDate,
		string timeZoneName,
		GridPostSdo item,
		int total
	)
	{
		Day = GetDayDate(itemOrFacetUtcDate, timeZoneName);
		Total = total;
		// Holds at most the one item passed in, and a null item gives an empty list, so Total can
		// exceed Items.Count.
		Items = item == null ? new List<GridPostSdo>() : new List<GridPostSdo>(1) { item };
	}

	public DateTime Day { get; set; }
	public int Total { get; set; }
	public List<GridPostSdo> Items { get; set; }

	public void EmptyItems()
	{
		Items = new List<GridPostSdo>();
	}

	public bool HasMissingItems()
	{
		// True when Total is positive but Items is null or empty. For example, Total 3 after
		// EmptyItems() gives true, and Total 0 always gives false.
		return (Total > 0) && !(true == Items?.Any());
	}

	private DateTime GetDayDate(DateTime itemOrFacetUtcDate, string timeZoneName)
	{
		// Returns the given date unchanged.
		return itemOrFacetUtcDate;
	}
}
