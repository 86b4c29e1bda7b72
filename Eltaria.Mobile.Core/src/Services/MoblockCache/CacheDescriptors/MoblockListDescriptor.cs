/*
 * Wraps a list of block descriptors, which can be any of the concrete kinds.
 */
namespace Eltaria.Mobile.Core.Services.MoblockCache.CacheDescriptors;

public class MoblockListDescriptor
{
	public List<MoblockDescriptor> MoblockDescriptors
	{
		get;
		set;
	}
}
