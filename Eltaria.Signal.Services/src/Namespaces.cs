// Namespaces that other parts import and whose types none of them use. An empty namespace does not
// reach the assemblies that reference this one, so each holds an internal marker.
namespace Eltaria.Signal.Services.Interfaces { internal static class NamespaceMarker { } }
namespace Eltaria.Signal.Services.Chat { internal static class NamespaceMarker { } }
namespace Eltaria.Signal.Models { internal static class NamespaceMarker { } }
namespace Eltaria.Signal.Misc { internal static class NamespaceMarker { } }
