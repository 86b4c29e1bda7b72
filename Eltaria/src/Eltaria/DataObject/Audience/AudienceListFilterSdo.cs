/*
 * Pairs one list field with the value to filter it on, carried as JSON text.
 */
namespace Eltaria.DataObject.Audience
{
	public class AudienceListFilterSdo
	{
		public AudienceListFieldSdo Field { get; set; }
		public string JsonValue { get; set; }
	}
}
