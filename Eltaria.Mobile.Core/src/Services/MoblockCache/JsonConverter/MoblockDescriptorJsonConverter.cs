/*
 * Picks which concrete descriptor to create during deserialization, based on the Type field of the
 * JSON object.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.JsonConverters;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.Mobile.Core.Services.MoblockCache.CacheDescriptors;

namespace Eltaria.Mobile.Core.Services.MoblockCache.JsonConverter;

public class MoblockDescriptorJsonConverter : JsonCreationConverter<MoblockDescriptor>
{
	/// <summary>
	/// Enum.TryParse accepts a member name such as "Wall" or its numeric text. A missing or
	/// unparseable value, or any other enum member, falls through to null.
	/// </summary>
	protected override MoblockDescriptor Create(Type objectType, JObject jObject)
	{
		if (Enum.TryParse(jObject.Value<string>("Type"), out MoblockTypeSdo moblockTypeEnum))
		{
			switch (moblockTypeEnum)
			{
				case MoblockTypeSdo.Wall:
					return new WallMoblockDescriptor();
				case MoblockTypeSdo.Pinned:
					return new PinnedMoblockDescriptor();
				case MoblockTypeSdo.Trending:
					return new TrendingMoblockDescriptor();
			}
		}

		return null;
	}
}
