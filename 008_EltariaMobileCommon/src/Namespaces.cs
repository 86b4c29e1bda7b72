// Namespaces of Eltaria.Mobile.Common that files import and whose types none of them use. An empty
// namespace does not reach the assemblies that reference this one, so each holds an internal marker.
namespace Eltaria.Mobile.Common.Exceptions { internal static class NamespaceMarker { } }
