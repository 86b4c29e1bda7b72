// Namespaces of the app's logger that files import and whose types none of them use. An empty
// namespace does not reach the assemblies that reference this one, so each holds an internal marker.
namespace Eltaria.Mobile.Logger { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Logger.API.Base { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Logger.Helpers { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Logger.Services { internal static class NamespaceMarker { } }
