// Namespaces that other parts import and whose types none of them use. An empty namespace does not
// reach the assemblies that reference this one, so each holds an internal marker.
namespace Eltaria.Search.Models.Enums { internal static class NamespaceMarker { } }
namespace Eltaria.Search.Models.Mobile.Ugc { internal static class NamespaceMarker { } }
namespace Eltaria.Search.Models.Requests.ExternalSearch { internal static class NamespaceMarker { } }
namespace Eltaria.Search.Models.Requests.TagSearchEngine { internal static class NamespaceMarker { } }
namespace Eltaria.Search.DataObject.Results { internal static class NamespaceMarker { } }
