// Namespaces that other parts import and whose types none of them use. An empty namespace does not
// reach the assemblies that reference this one, so each holds an internal marker.
namespace Eltaria.Mobile.EmbeddedResources.EmbeddedResources { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.EmbeddedResources.DataModels.Settings { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.EmbeddedResources.Extensions { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.EmbeddedResources.Style.Typographies { internal static class NamespaceMarker { } }
