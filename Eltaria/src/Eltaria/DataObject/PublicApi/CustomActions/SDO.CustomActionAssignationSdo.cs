/*
 * Describes a custom action by its points value, engaging and internal flags, and per-language
 * entries. Each entry holds a title, description, notification text, a language and a default
 * flag.
 */
namespace Eltaria.DataObject.PublicApi.CustomActions
{
    public class CustomActionAssignationSdo
    {
        public int Points { get; set; }
        public bool IsEngaging { get; set; }
        public bool IsInternal { get; set; }
        public LocalizedCustomActionAssignationSdo[] Contents { get; set; }
    }

    public class LocalizedCustomActionAssignationSdo
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string NotificationText {get; set;}
        public string Language {get; set;}
        public bool IsDefault { get; set; }
    }
}
