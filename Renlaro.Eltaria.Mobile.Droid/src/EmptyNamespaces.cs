// Namespaces of this part that files import but whose types none of them use, declared here once.
namespace Renlaro.Eltaria.Mobile.Droid.Extensions.Resources { }
namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.BindablePager { }
namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Cache { }
namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Extensions { }
namespace Renlaro.Eltaria.Mobile.Droid.R { }
namespace Renlaro.Eltaria.Mobile.Droid.Resources.layout.Admin.Content { }
namespace Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.Moblock.Moblock.Pronostic { }
namespace Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.Moblock.Moblock.Quiz { }
namespace Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.Moblock.Moblock.SmartPoll { }
namespace Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.Moblock.SponsoMoblock { }
namespace Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.NewsFeedItems { }
namespace Renlaro.Eltaria.Mobile.Droid.Utils.Enumerations { }
namespace Renlaro.Eltaria.Mobile.UI.Extensions { }
namespace Renlaro.Eltaria.Mobile.Utils { }
namespace Renlaro.Eltaria.UI.UIAbstractions { }
namespace Renlaro.eltaria.Mobile.Common.Extensions { }
namespace Renlaro.eltaria.Mobile.Services { }
namespace Renlaro.eltaria.Mobile.UI.Extensions { }
namespace Renlaro.eltaria.UI.UIElements.Clients { }
// Namespaces of no other part's types, imported only by this part's files (an empty namespace
// declared in a referenced assembly would not reach them).
namespace Eltaria.Client.Socialcdn { }
namespace Eltaria.Mobile.Common.Services.Analytics.Data { }
namespace Eltaria.Mobile.Core.Settings { }
namespace Eltaria.Mobile.Core.ViewModels.Abstract { }
namespace Eltaria.Mobile.Core.ViewModels.Alert { }
namespace Eltaria.Mobile.Core.ViewModels.Social { }
namespace Eltaria.Mobile.Core.ViewModels.Wall { }
namespace Eltaria.Mobile.Droid.Services { }
namespace Eltaria.Mobile.ViewModels.Messenger { }
namespace Renlaro.Eltaria.Mobile.Droid.Adapters { }
namespace Renlaro.Eltaria.Mobile.Droid.DataAccess.Mappers { }
namespace Eltaria.Mobile.Core.MvvmCross.Messages { }
namespace Eltaria.Mobile.Core.Services.Background { }
