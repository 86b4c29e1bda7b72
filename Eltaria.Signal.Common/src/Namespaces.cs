// Namespaces that other parts import and whose types none of them use. An empty namespace does not
// reach the assemblies that reference this one, so each holds an internal marker.
namespace Eltaria.Signal.Common.Model { internal static class NamespaceMarker { } }
namespace Eltaria.Signal.Common.Enums { internal static class NamespaceMarker { } }
