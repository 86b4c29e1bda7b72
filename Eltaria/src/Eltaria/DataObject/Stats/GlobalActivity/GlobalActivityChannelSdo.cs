/*
 * Holds a channel's Guid identifier and its name, both settable properties.
 */
using System;

namespace Eltaria.DataObject.Stats.GlobalActivity
{
	public class GlobalActivityChannelSdo
	{
		public Guid Id { get; set; }

		public string Name { get; set; }
	}
}
