// Namespaces that other parts import and whose types none of them use. An empty namespace does not
// reach the assemblies that reference this one, so each holds an internal marker.
namespace Eltaria.Mobile.Theme.Resources.Languages { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Theme.Assets.Statics { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Theme.Converters { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Theme.Resources.Fonts { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Theme.Theme { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Theme.System.Resources { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Theme.Extensions { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Theme.Styles.Colors { internal static class NamespaceMarker { } }
