// Namespaces of Eltaria.Mobile.Client that files import and whose types none of them use. An empty
// namespace does not reach the assemblies that reference this one, so each holds an internal marker.
namespace Eltaria.Mobile.Client.ApiClients { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Builders.Http { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Chat { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Core.Services.Authorization { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Core.Services.Home { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Enums { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Exceptions { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Helpers { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Interfaces { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Interfaces.Common { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Managers.Chat { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Models.ChatMessages { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Plugin.Rest { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Products { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Resources.Enum { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Responses { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Rest.Api.Users { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Sdk { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Sdk.Exceptions { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Services { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Services.App { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Signal { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.Signal.Impl { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.WebServices.Badge { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.WebServices.Kudos { internal static class NamespaceMarker { } }
namespace Eltaria.Mobile.Client.WebServices.Post { internal static class NamespaceMarker { } }
