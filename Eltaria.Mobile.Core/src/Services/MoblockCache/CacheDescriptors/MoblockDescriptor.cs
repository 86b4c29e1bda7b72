/*
 * Base for the cached form of a block; the JsonConverter attribute makes deserialization pick the
 * concrete subclass from the serialized Type value.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.Mobile.Core.Services.MoblockCache.JsonConverter;

namespace Eltaria.Mobile.Core.Services.MoblockCache.CacheDescriptors;

[JsonConverter(typeof(MoblockDescriptorJsonConverter))]
public abstract class MoblockDescriptor
{
	protected MoblockDescriptor()
	{
	}

	public Guid Id
	{
		get;
		set;
	}

	public string Title
	{
		get;
		set;
	}

	public MoblockTypeSdo Type
	{
		get;
		set;
	}
}
